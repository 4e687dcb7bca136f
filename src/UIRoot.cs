using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UI canvas, designed at 1280x720 and matched on height, with the floating message shown over every window.
/// </summary>
public class UIRoot : MonoBehaviour
{
    private static UIRoot m_Instance = null;
    public static UIRoot Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new GameObject("UIRoot").AddComponent<UIRoot>();
                m_Instance.Init();
            }

            return m_Instance;
        }
    }

    public GraphicRaycaster m_GraphicRaycast;
    public Text m_FloatingText;
    // The canvas size that fills the screen, and the scale that makes a 1280x720 background cover it.
    public Vector2 m_FullScreenSize;
    public Vector3 m_FullScreenScale;
    Tweener m_FloatingTweener;

    void Init()
    {
        m_FullScreenSize = new Vector2(720f * Screen.width / Screen.height, 720);
        float _Scale = System.Math.Max(m_FullScreenSize.x / 1280, 1);
        m_FullScreenScale = new Vector3(_Scale, _Scale, 1);
        m_FloatingText.gameObject.SetActive(false);
        m_FloatingTweener = m_FloatingText.DOFade(0, 2).
            OnComplete(() =>
            {
                m_FloatingText.gameObject.SetActive(false);
            }).
            SetAutoKill(false).
            Pause()
        ;
    }

    public void ShowFloatingText(string Content, bool IsWarning)
    {
        m_FloatingText.text = Content;
        m_FloatingText.color = IsWarning ? Color.red : Color.white;
        m_FloatingText.gameObject.SetActive(true);
        m_FloatingTweener.Restart();
    }
}
