/*
 * Runs the in-mission overlay: a click ripple shown wherever a tap misses every UI graphic, the
 * current mission's title, a skip button, and buttons that open other windows or close mission
 * panels. Init must run first because it builds the reusable click tween and sets the skip
 * caption. RefreshName stores the mission text ID so that RefreshLanguageText can redraw the title
 * after a language change. ShowSkipBtn arms the skip callback, HideSkipBtn clears it, and Btn_Skip
 * passes it on to the confirm window.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class Window_Common : WindowBase
{
    public Image m_SkipImage;
    public Text m_MissionNameText;
    public Text m_SkipText;
    public RectTransform m_ClickEffectTrans;
    Sequence m_ClickTweener;
    string m_MissionNameID;
    System.Action m_SkipCallBack;
    int m_SkipNum;
    public override void Init(WindowName Name)
    {
        base.Init(Name);
        // The effect turns a full circle over 0.5 s. Starting at 0.1 s, it also shrinks to zero
        // and fades out over 0.4 s. Auto-kill is off so the same sequence can be restarted for
        // every click.
        m_ClickTweener = DOTween.Sequence().
            Append
            (
                m_ClickEffectTrans.DORotate(new Vector3(0, 0, -360), 0.5f, RotateMode.FastBeyond360).
                SetEase(Ease.Linear)
            ).
            Insert
            (
                0.1f, m_ClickEffectTrans.DOScale(Vector3.zero, 0.4f)
            ).
            Insert
            (
                0.1f, m_ClickEffectTrans.GetComponent<Image>().DOFade(0, 0.4f)
            ).
            SetAutoKill(false)
        ;
        // Completing the sequence right away leaves the effect at zero scale and fully
        // transparent, so nothing shows until the first click.
        m_ClickTweener.Complete();
        m_SkipText.SetText(TextID.BtnSkip);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ShowClickEffect();
        }
    }
    public void ShowClickEffect()
    {
        PointerEventData _EventData = new PointerEventData(EventSystem.current);
        _EventData.position = Input.mousePosition;
        List<RaycastResult> _Results = new List<RaycastResult>();
        UIRoot.Instance.m_GraphicRaycast.Raycast(_EventData, _Results);
        // Any UI hit means the tap landed on a button or panel, so no ripple is drawn there.
        if (_Results.Count > 0)
            return;
        m_ClickEffectTrans.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        m_ClickTweener.Restart();
    }
    public void RefreshName(MissionBase Mission)
    {
        // For example, Mission2 (1) gives the text ID "122".
        m_MissionNameID = ((int)Mission.m_MissionName + (int)TextID.Mission1).ToString();
        m_MissionNameText.text = LanguageManager.Instance.GetText(m_MissionNameID);
    }
    public void RefreshLanguageText()
    {
        m_MissionNameText.text = LanguageManager.Instance.GetText(m_MissionNameID);
        m_SkipText.SetText(TextID.BtnSkip);
    }
    public void ShowSkipBtn(int SkipNum,System.Action SkipCallBack)
    {
        m_SkipText.enabled = m_SkipImage.enabled = true;
        m_SkipCallBack = SkipCallBack;
        m_SkipNum = SkipNum;
    }
    public void HideSkipBtn()
    {
        m_SkipText.enabled = m_SkipImage.enabled = false;
        m_SkipCallBack = null;
    }
    public void Btn_Help()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips);
    }
    public void Btn_Skip()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        // When no callback is armed, because the button was never shown or was hidden again, the
        // click only plays its sound.
        if(m_SkipCallBack!=null)
        {
            WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowSkipConfirm(m_SkipNum,m_SkipCallBack);
        }
    }
    public void Btn_BackToStart()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        WindowManager.Instance.OpenWindow<Window_Setting>(WindowName.Window_Setting).m_HorizontalGo.SetActive(true);
    }
    public void Btn_PanelClose()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        MissionManager.Instance.ClosePanel();
    }
    public void Btn_PopClose()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        MissionManager.Instance.ClosePop();
    }
}
