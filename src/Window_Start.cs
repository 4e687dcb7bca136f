/*
 * Title screen that lets the player browse levels with wrap-around arrows. It shows each level's
 * cover, name and a lock icon, and starts a level only when the saved setting "Mission"+index is
 * set. Init restores the last played level and starts the background music, and RefreshLanguage
 * redraws the name only after a language change. The delete actions clear saved level data and
 * reset the last level to -1. Btn_DeleteInfos also wipes all settings but keeps the sound choice
 * and unlocks the first level again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Window_Start : WindowBase
{
    public Image m_MissionImage;
    public Image m_MissionLock;
    public Text m_MissionName;
    public Sprite[] m_MissionSprites;
    public RectTransform m_BgTrans;
    public RectTransform m_MaskTrans;
    public GameObject m_MissionSelectPanel;
    int m_SelectIndex;
    int m_NowLanguage;
    public override void Init(WindowName Name)
    {
        base.Init(Name);
        // A LastMission of -1 means none is recorded, so the default index 0 is kept.
        if (GameDataManager.LastMission != -1)
        {
            m_SelectIndex = GameDataManager.LastMission;
        }
        m_MissionImage.sprite = m_MissionSprites[m_SelectIndex];
        m_BgTrans.localScale = m_MaskTrans.localScale = UIRoot.Instance.m_FullScreenScale;
        SoundManager.Instance.PlayBGM(SoundName.bgm);
    }
    public override void Open()
    {
        base.Open();
        RefreshLanguage();
    }
    public void RefreshLanguage()
    {
        if (m_NowLanguage == GameDataManager.Language)
        {
            return;
        }
        // The text ID is the level index plus the first level's name ID. Index 1 reads text "122".
        m_MissionName.text = LanguageManager.Instance.GetText((m_SelectIndex + (int)TextID.Mission1).ToString());
        m_NowLanguage = GameDataManager.Language;
    }
    public void DeleteSave()
    {
        GameDataManager.ClearMissionDatas(m_SelectIndex);
        MissionManager.Instance.ClearAll();
        GameDataManager.LastMission = -1;
    }
    public void RefreshMission(int index)
    {
        m_SelectIndex = index;
        m_MissionImage.sprite = m_MissionSprites[m_SelectIndex];
        m_MissionName.text = LanguageManager.Instance.GetText((m_SelectIndex + (int)TextID.Mission1).ToString());
        if (GameDataManager.GetSetttingData("Mission"+index))
        {
            m_MissionLock.enabled = false;
        }
        else
        {
            m_MissionLock.enabled = true;
        }
    }
    public void Btn_Store()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
    }
    public void Btn_SettingClick()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        WindowManager.Instance.OpenWindow<Window_Setting>(WindowName.Window_Setting).m_HorizontalGo.SetActive(false);
    }
    public void Btn_MissionNext(int value)
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        // Adding the length before the modulo keeps the index non-negative. With 3 covers,
        // stepping -1 from 0 gives (0-1+3)%3 = 2, and stepping +1 from 2 gives 0.
        m_SelectIndex = ((m_SelectIndex +value) + m_MissionSprites.Length) % m_MissionSprites.Length;
        RefreshMission(m_SelectIndex);
    }
    public void Btn_MissionClick()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        if(GameDataManager.GetSetttingData("Mission" + m_SelectIndex))
        {
            GameManager.Instance.StartMission(m_SelectIndex);
        }
    }
    public void Btn_DeleteMissionInfo()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowDeleteSave(this);
    }
    public void Btn_OpenMissionPanel()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        // Until the first level is finished, the picker is skipped and level 0 starts directly.
        if(GameDataManager.GetSetttingData("Mission1Finish"))
            m_MissionSelectPanel.SetActive(true);
        else
            GameManager.Instance.StartMission(0);
    }
    public void Btn_CloseMissionPanel()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        m_MissionSelectPanel.SetActive(false);
    }
    public void Btn_DeleteInfos()
    {
        // The sound state is read before the settings file is deleted and written back after the
        // dictionary is cleared, so a full wipe keeps the current sound choice.
        bool _SoundState = GameDataManager.IsOpenSound;
        FileManager.DeleteFile("Setting");
        System.Array _Names = System.Enum.GetValues(typeof(MissionName));
        for (int i = 0; i < _Names.Length; i++)
        {
            GameDataManager.ClearMissionDatas((int)_Names.GetValue(i));
        }
        GameDataManager.m_SettingDic.Clear();
        MissionManager.Instance.ClearAll();
        // Unlocks level 0 again so the start button still works after the wipe.
        GameDataManager.SaveSetting("Mission0", "1");
        GameDataManager.IsOpenSound = _SoundState;
        GameDataManager.LastMission = -1;
    }
    public void Btn_OpenConsolo()
    {
        // Shows the on-screen log if an object named Debug with a LogToScreen component exists;
        // otherwise nothing happens.
        GameObject _DebugGo = GameObject.Find("Debug");
        if (_DebugGo != null)
        {
            LogToScreen _Console = _DebugGo.GetComponent<LogToScreen>();
            if (_Console != null)
            {
                _Console.m_DrawWindow = true;
            }
        }
    }
}
