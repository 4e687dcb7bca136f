/*
 * Checks the start window on a fresh game and after restarts that keep the saves: which level,
 * picture and language it shows, browsing levels with locks, entering a level, deleting one
 * level's save or every save, and opening the on-screen log. A level is unlocked when the setting
 * "MissionN" is saved, and FileManager keeps a file named "MissionN" per level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : GameTest
{
    [Fact]
    public void StartOpensTheLastLevelInTheSavedLanguageAndKeepsTheSettings()
    {
        // A fresh start shows level 0, scales the background to 1.125, plays music, records the
        // install time and unlocks level 0.
        Assert.Same(StartWindow.m_MissionSprites[0], StartWindow.m_MissionImage.sprite);
        Assert.Equal("第一关", StartWindow.m_MissionName.text);
        Assert.Equal(new Vector3(1.125f, 1.125f, 1), StartWindow.m_BgTrans.localScale);
        Assert.True(SoundManager.Instance.m_BGMSource.isPlaying);
        Assert.True(GameDataManager.InstallTime > 0 && GameDataManager.GetSetttingData("Mission0"));
        // Last level 2, language 3 and sound off survive a restart that keeps the saves: the third
        // picture, the English name and no music.
        GameDataManager.LastMission = 2;
        GameDataManager.Language = 3;
        GameDataManager.IsOpenSound = false;
        Restart(true);
        Assert.Same(StartWindow.m_MissionSprites[2], StartWindow.m_MissionImage.sprite);
        Assert.Equal("Level 3", StartWindow.m_MissionName.text);
        Assert.False(SoundManager.Instance.m_BGMSource.isPlaying);
    }

    [Fact]
    public void MissionNextWrapsAndShowsTheLockOfLevelsNotUnlocked()
    {
        GameDataManager.SaveSetting("Mission2", "1");
        // With Mission2 unlocked, stepping back from level 0 wraps to index 2 without a lock; two
        // steps forward then reach the locked index 1.
        StartWindow.Btn_MissionNext(-1);
        Assert.Equal("第三关", StartWindow.m_MissionName.text);
        Assert.False(StartWindow.m_MissionLock.enabled);
        StartWindow.Btn_MissionNext(1);
        StartWindow.Btn_MissionNext(1);
        Assert.Equal("第二关", StartWindow.m_MissionName.text);
        Assert.True(StartWindow.m_MissionLock.enabled);
    }

    [Fact]
    public void OpenMissionPanelStartsLevelZeroUntilTheFirstLevelIsFinished()
    {
        // Even after browsing to index 2, the open button enters level 0 and LastMission stays 0.
        StartWindow.Btn_MissionNext(2);
        StartWindow.Btn_OpenMissionPanel();
        Assert.False(StartWindow.gameObject.activeSelf);
        Assert.Equal("第一关", Overlay.m_MissionNameText.text);
        Assert.Equal(0, GameDataManager.LastMission);
    }

    [Fact]
    public void MissionClickEntersThePickedLevelOnlyWhenUnlocked()
    {
        // With Mission1Finish saved the open button shows the level list instead, and a locked
        // pick enters nothing, so the overlay was never created.
        GameDataManager.SaveSetting("Mission1Finish", "1");
        StartWindow.Btn_CloseMissionPanel();
        StartWindow.Btn_OpenMissionPanel();
        Assert.True(StartWindow.m_MissionSelectPanel.activeSelf);
        StartWindow.Btn_MissionNext(1);
        StartWindow.Btn_MissionClick();
        Assert.Null(Overlay);
        StartWindow.Btn_CloseMissionPanel();
        Assert.False(StartWindow.m_MissionSelectPanel.activeSelf);
        // Once unlocked, the pick enters level index 1 and stores it as LastMission.
        GameDataManager.SaveSetting("Mission1", "1");
        StartWindow.Btn_MissionClick();
        Assert.False(StartWindow.gameObject.activeSelf);
        Assert.Equal("第二关", Overlay.m_MissionNameText.text);
        Assert.Equal(1, GameDataManager.LastMission);
    }

    [Fact]
    public void DeleteSaveYesDeletesTheLevelsSaveAndCancelKeepsIt()
    {
        StartWindow.Btn_OpenMissionPanel();
        MissionBase Level = MissionManager.Instance.m_MissionNow;
        // Entering and leaving level 0 keeps a level object to compare with after the delete.
        GameManager.Instance.BackToStart();
        FileManager.WriteFile("Mission1", "progress");
        // Cancel keeps the file; Yes deletes it, resets LastMission to -1 and makes the next start
        // of level 0 build a new level object.
        StartWindow.Btn_DeleteMissionInfo();
        Assert.Equal("删除本关的存档？", Confirm.m_ContentText.text);
        Confirm.Btn_Cancel();
        Assert.Equal("progress", FileManager.ReadFile("Mission1"));
        StartWindow.Btn_DeleteMissionInfo();
        Confirm.Btn_Yes();
        Assert.Null(FileManager.ReadFile("Mission1"));
        Assert.Equal(-1, GameDataManager.LastMission);
        GameManager.Instance.StartMission(0);
        Assert.NotSame(Level, MissionManager.Instance.m_MissionNow);
    }

    [Fact]
    public void DeleteInfosWipesAllButTheSoundChoice()
    {
        GameDataManager.Gold = 50;
        GameDataManager.IsOpenSound = false;
        GameDataManager.LastMission = 1;
        GameDataManager.SaveSetting("Mission1", "1");
        FileManager.WriteFile("Mission2", "progress");
        // Afterwards gold is 0, Mission1 is locked, Mission0 is unlocked again, LastMission is -1
        // and the level files are gone, while the sound stays off as saved.
        StartWindow.Btn_DeleteInfos();
        GameDataManager.LoadSetting();
        Assert.Equal(0, GameDataManager.Gold);
        Assert.False(GameDataManager.IsOpenSound || GameDataManager.GetSetttingData("Mission1"));
        Assert.True(GameDataManager.GetSetttingData("Mission0"));
        Assert.Equal(-1, GameDataManager.LastMission);
        Assert.Null(FileManager.ReadFile("Mission2"));
    }

    [Fact]
    public void OpenConsoloShowsTheLogOnScreen()
    {
        // The line is logged and a frame runs before the log is shown, so it must be collected
        // while hidden.
        Debug.Log("a line of the log");
        Text Log = GameObject.Find("Debug").GetComponent<LogToScreen>().m_LogText;
        Frames(1);
        Assert.False(Log.gameObject.activeSelf);
        StartWindow.Btn_OpenConsolo();
        Frames(1);
        Assert.True(Log.gameObject.activeSelf);
        Assert.Contains("a line of the log", Log.text);
    }
}
