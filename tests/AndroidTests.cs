/*
 * Checks the Android layer of a freshly started game: SDK start-up and its callback object,
 * quitting through the back key or the SDK's exit message, pause and resume forwarding, purchase
 * ids, the asynchronous load wrappers and a component type helper. SDK traffic is observed only
 * through SdkLastCall, which returns the single most recent call the native side recorded, so each
 * such assertion must come straight after the action it checks.
 */
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class AndroidTests : GameTest
{
    [Fact]
    public void AndroidManagerStartsTheSdkWithItsCallbackObjectAndKeepsTheInstallTime()
    {
        // Exactly one AndroidCallBack must exist after start-up, and its object's name is the
        // message target handed to the SDK's init call checked next.
        Assert.Equal("AndroidCallBackGo", Assert.Single(Object.FindObjectsOfType<AndroidCallBack>()).gameObject.name);
        Assert.Equal("onInit_listener AndroidCallBackGo CommonCallBack", SdkLastCall());
        // A second Init with InstallTime already set must leave it alone; 5 is an arbitrary marker
        // value.
        GameDataManager.InstallTime = 5;
        AndroidManager.Instance.Init();
        Assert.Equal(5, GameDataManager.InstallTime);
    }

    [Fact]
    public void BackKeyAndTheSdksExitGameQuit()
    {
        // SendMessage reaches the callback's ExitGame method by name, the same route the SDK's own
        // messages take.
        GameObject.Find("AndroidCallBackGo").SendMessage("ExitGame", "");
        Assert.True(Player.Quitted);
        // Cleared so the back-key path is proven on its own.
        Player.Quitted = false;
        Player.Press(KeyCode.Escape, 3);
        Frames(1);
        Assert.Equal("onExit", SdkLastCall());
        Assert.True(Player.Quitted);
        // A held key quits once.
        Player.Quitted = false;
        Frames(2);
        Assert.False(Player.Quitted);
    }

    [Fact]
    public void PauseAndResumeReachTheSdk()
    {
        Player.Pause(true);
        Assert.Equal("onPause", SdkLastCall());
        Player.Pause(false);
        Assert.Equal("onResume", SdkLastCall());
    }

    [Fact]
    public void PurchaseIdIs32HexDigitsAndNewEachTime()
    {
        string Id = AndroidManager.GetPurchaseId();
        // Lowercase hex only, and two calls in a row must give different ids.
        Assert.Matches("^[0-9a-f]{32}$", Id);
        Assert.NotEqual(Id, AndroidManager.GetPurchaseId());
    }

    [Fact]
    public void LoadOperationsReportProgressAndCallBackOnceDone()
    {
        AssetBundle Bundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "gamedatas"));
        Object Loaded = null;
        bool LevelLoaded = false;
        LoadAssetOperation Asset = new LoadAssetOperation(Bundle.LoadAssetAsync<TextAsset>("TipConsume"), A => Loaded = A);
        LoadLevelOperation Level = new LoadLevelOperation("Level", LoadSceneMode.Additive, () => LevelLoaded = true);
        // Right after creation both operations are unfinished, progress is 0 and neither callback
        // has run.
        Assert.True(Asset.MoveNext() && Level.MoveNext());
        Assert.Equal(0f, Asset.Current);
        Assert.False(Loaded != null || LevelLoaded);
        Frames(1);
        // One frame completes both; MoveNext returning false is what ends a coroutine that yields
        // them.
        Assert.False(Asset.MoveNext() || Level.MoveNext());
        Assert.Equal(1f, Level.Current);
        // The callback got the same object that GetAsset returns.
        Assert.Same(Loaded, Asset.GetAsset<TextAsset>());
        Assert.Contains("301;302", Asset.GetAsset<TextAsset>().text);
        Assert.True(LevelLoaded);
    }

    [Fact]
    public void IsSameOrSubclassOfChecksTheComponentsType()
    {
        // Image derives from Graphic but not from Text, giving one true and one false case.
        Image Picture = new GameObject("Picture").AddComponent<Image>();
        Assert.True(Picture.IsSameOrSubclassOf<Graphic>());
        Assert.False(Picture.IsSameOrSubclassOf<Text>());
    }
}
