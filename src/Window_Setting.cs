/*
 * Settings window with a language cycle button, a sound toggle, and buttons to the store and back
 * to the start screen. Init sizes the mask to full screen and builds a paused, reusable slide
 * tween for the sound knob. If sound is off, it jumps the knob to the OFF end at once.
 * RefreshLanguage rewrites the labels only when the saved language differs from the one last
 * drawn. It then asks the start window, and the common window if one exists, to refresh as well.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Window_Setting : WindowBase
{
    public Image m_SoundTrigger;
    public Text m_TitleText;
    public Text m_LanguageTitleText;
    public Text m_LanguageText;
    public Text m_SoundTitleText;
    public Text m_SoundText;
    public RectTransform m_MaskTrans;
    public RectTransform m_LanguageBgTrans;
    public RectTransform m_SoundBtnTrans;
    public GameObject m_HorizontalGo;
    int m_NowLanguage;
    Tweener m_SoundTweener;
    public override void Init(WindowName Name)
    {
        base.Init(Name);
        m_MaskTrans.sizeDelta = UIRoot.Instance.m_FullScreenSize;
        // The knob at x=23 is the OFF position. Btn_SoundClick stops the trigger from taking
        // raycasts, and the tween turns it back on when it reaches either end, so a second tap
        // cannot land while the knob is moving.
        m_SoundTweener =m_SoundBtnTrans.DOAnchorPosX(23, 0.25f).
            OnRewind(() =>
            {
                m_SoundTrigger.raycastTarget = true;
            }).
            OnComplete
            (
                () =>
                {
                    m_SoundTrigger.raycastTarget = true;
                }
            ).
            SetAutoKill(false).
            Pause()
        ;
        if (GameDataManager.IsOpenSound)
        {
            m_SoundText.text = "ON";
        }
        else
        {
            m_SoundText.text = "OFF";
            m_SoundTweener.Complete();
        }
    }
    public override void Open()
    {
        base.Open();
        RefreshLanguage();
    }
    public void RefreshLanguage()
    {
        if(m_NowLanguage==GameDataManager.Language)
        {
            return;
        }
        m_TitleText.SetText(TextID.SettingTitle);
        m_LanguageTitleText.SetText(TextID.LanguageTitle);
        m_SoundTitleText.SetText(TextID.SoundTitle);
        m_LanguageText.SetText(TextID.Language);
        // The background is resized to the text width plus 50, so longer language names still fit
        // inside it.
        m_LanguageBgTrans.sizeDelta = new Vector2(m_LanguageText.preferredWidth + 50,m_LanguageBgTrans.sizeDelta.y);
        m_NowLanguage = GameDataManager.Language;
        WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).RefreshLanguage();
        Window_Common _Common = WindowManager.Instance.GetWindow<Window_Common>(WindowName.Window_Common);
        if(_Common!=null)
        {
            _Common.RefreshLanguageText();
        }
    }
    public void Btn_LanguageClick()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        // Cycles through languages 1 to 7: language 7 gives 7 % 7 + 1 = 1, and language 3 gives 4.
        // The language data is reloaded before RefreshLanguage reads the new texts.
        GameDataManager.Language = GameDataManager.Language % 7 + 1;
        LanguageManager.Instance.GetLanguageInfo();
        RefreshLanguage();
    }
    public void Btn_SoundClick()
    {
        m_SoundTrigger.raycastTarget = false;
        if(GameDataManager.IsOpenSound)
        {
            GameDataManager.IsOpenSound = false;
            m_SoundTweener.PlayForward();
            SoundManager.Instance.PauseBGM();
            m_SoundText.text = "OFF";
        }
        else
        {
            GameDataManager.IsOpenSound = true;
            m_SoundTweener.PlayBackwards();
            SoundManager.Instance.PlayBGM();
            m_SoundText.text = "ON";
        }
        SoundManager.Instance.PlayEffect(SoundName.button);
    }
    public void Btn_Store()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
    }
    public void Btn_Home()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        GameManager.Instance.BackToStart();
        Close();
    }
}
