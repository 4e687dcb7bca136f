using UnityEngine;

/// <summary>
/// The start: the host puts it on the scene's one object. It loads the saves, starts the SDK and opens the start
/// screen, and moves between the start screen and the levels.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    void Start()
    {
        Instance = this;
        GameDataManager.LoadSetting();
        AndroidManager.Instance.Init();
        LanguageManager.Instance.GetLanguageInfo();
        new GameObject("Debug").AddComponent<LogToScreen>();
        WindowManager.Instance.OpenWindow<Window_Start>(WindowName.Window_Start);
    }

    public void StartMission(int Index)
    {
        GameDataManager.LastMission = Index;
        WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).Close();
        MissionManager.Instance.EnterMission(Index);
        Window_Common _Common = WindowManager.Instance.OpenWindow<Window_Common>(WindowName.Window_Common);
        _Common.RefreshName(MissionManager.Instance.m_MissionNow);
        _Common.HideSkipBtn();
    }

    public void BackToStart()
    {
        MissionManager.Instance.m_MissionNow.gameObject.SetActive(false);
        WindowManager.Instance.GetWindow<Window_Common>(WindowName.Window_Common).Close();
        WindowManager.Instance.OpenWindow<Window_Start>(WindowName.Window_Start);
    }
}
