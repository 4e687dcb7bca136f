/*
 * Base of the windows: WindowManager calls Init once with the name, then Open on each open; Close
 * only hides, so the window is kept.
 */
using UnityEngine;

public class WindowBase : MonoBehaviour
{
    public WindowName m_WindowName;

    public virtual void Init(WindowName Name)
    {
        m_WindowName = Name;
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    public void Btn_CloseWindow()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        Close();
    }
}
