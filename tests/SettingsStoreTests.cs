/*
 * Covers the settings and store windows: opening settings from the start screen or a level,
 * cycling the language, the animated sound switch, the store's gold, products and time-limited
 * offer, and payment results. Each test begins with set_pay_result(1), which the purchase test
 * shows yields the failed message; 2 yields the cancelled message and 0 a paid purchase.
 * Restart(true) keeps the saves so a stored choice can be checked on the next start.
 */
using UnityEngine;
using Xunit;

public class SettingsStoreTests : GameTest
{
    static Window_Setting Settings => Window<Window_Setting>(WindowName.Window_Setting);
    static Window_Store Store => Window<Window_Store>(WindowName.Window_Store);
    static AudioSource Music => SoundManager.Instance.m_BGMSource;

    [Fact]
    public void SettingClickOpensTheSettingsWithoutTheLevelRow()
    {
        // Opened from the start screen, the row of level buttons is hidden, and the mask is 1440
        // by 720.
        StartWindow.Btn_SettingClick();
        Assert.False(Settings.m_HorizontalGo.activeSelf);
        Assert.Equal("设置", Settings.m_TitleText.text);
        Assert.Equal(new Vector2(1440, 720), Settings.m_MaskTrans.sizeDelta);
    }

    [Fact]
    public void LanguageClickStepsWrapsSavesAndRefreshesEveryOpenText()
    {
        // Settings is reached through a level so that the overlay exists and its texts can be
        // checked for refreshing.
        StartWindow.Btn_OpenMissionPanel();
        Overlay.Btn_BackToStart();
        Settings.Btn_LanguageClick();
        Assert.Equal("繁體中文", Settings.m_LanguageText.text);
        // The label's background is 50 wider than the text's preferred width.
        Assert.Equal(Settings.m_LanguageText.preferredWidth + 50, Settings.m_LanguageBgTrans.sizeDelta.x);
        Assert.Equal("第一關", StartWindow.m_MissionName.text);
        Assert.Equal("第一關", Overlay.m_MissionNameText.text);
        Assert.Equal("跳過", Overlay.m_SkipText.text);
        // Five more clicks reach the last language and one more wraps back to the first.
        for (int i = 0; i < 5; i++)
            Settings.Btn_LanguageClick();
        Assert.Equal("Deutsch", Settings.m_LanguageText.text);
        Settings.Btn_LanguageClick();
        Assert.Equal("设置", Settings.m_TitleText.text);
        // LoadSetting rereads the saves, so this checks the wrapped language was written, not just
        // held in memory.
        GameDataManager.LoadSetting();
        Assert.Equal(1, GameDataManager.Language);
    }

    [Fact]
    public void SoundClickSlidesTheKnobAndBlocksClicksUntilTheSlideEnds()
    {
        StartWindow.Btn_SettingClick();
        Settings.Btn_SoundClick();
        Assert.Equal("OFF", Settings.m_SoundText.text);
        // Turning sound off stops the music and switches off the trigger's raycast, so a click
        // cannot land mid-slide.
        Assert.False(Music.isPlaying || Settings.m_SoundTrigger.raycastTarget);
        // After 16 frames the knob rests at x 23 and clicks are accepted again.
        Frames(16);
        Assert.Equal(23, Settings.m_SoundBtnTrans.anchoredPosition.x);
        Assert.True(Settings.m_SoundTrigger.raycastTarget);
        Settings.Btn_SoundClick();
        Assert.Equal("ON", Settings.m_SoundText.text);
        Assert.True(Music.isPlaying);
        // Turned back on, the music plays and the knob returns to 0.
        Frames(16);
        Assert.Equal(0, Settings.m_SoundBtnTrans.anchoredPosition.x);
        Assert.True(Settings.m_SoundTrigger.raycastTarget);
    }

    [Fact]
    public void WithSoundSavedOffNothingPlaysAndTheKnobStartsAtTheOffEnd()
    {
        GameDataManager.IsOpenSound = false;
        // Saving sound off and restarting with the saves kept means the new start reads it:
        // nothing plays and the knob is placed at 23 without sliding.
        Restart(true);
        StartWindow.Btn_SettingClick();
        Assert.False(Music.isPlaying || SoundManager.Instance.m_EffectSource.isPlaying);
        Assert.Equal(23, Settings.m_SoundBtnTrans.anchoredPosition.x);
    }

    [Fact]
    public void StoreShowsTheGoldTheProductsAndTheOfferCountdown()
    {
        GameDataManager.Gold = 7;
        // Two hours since install with 06:00:00 left puts the offer's end at eight hours; 05:59:59
        // allows a second to tick.
        GameDataManager.InstallTime -= 2 * 3600;
        // Ten seconds of play before the store first opens: the countdown must not lose them.
        Frames(600);
        StartWindow.Btn_Store();
        Frames(1);
        Assert.Equal("7", Store.m_GoldCount.text);
        // Product 1 gives 36 gold for 9.
        Assert.Equal("36金币", Store.m_ProductTitleText[1].text);
        Assert.Equal("9元", Store.m_ProductPriceText[1].text);
        Assert.Contains(Store.m_TimeText.text, new[] { "06:00:00", "05:59:59" });
        Assert.True(Store.m_ProductTimeLimited.activeSelf && Store.m_ProductFirst.activeSelf);
    }

    [Fact]
    public void StoreHidesTheEndedOfferAndTheBoughtFirstProduct()
    {
        // Eight hours since install, the offer is over.
        GameDataManager.InstallTime -= 8 * 3600;
        GameDataManager.BuyFirstProduct = true;
        StartWindow.Btn_Store();
        Frames(1);
        Assert.False(Store.m_ProductTimeLimited.activeSelf || Store.m_ProductFirst.activeSelf);
    }

    [Fact]
    public void BuyRewardsOnlyWhatTheSdkSaysIsPaid()
    {
        StartWindow.Btn_SettingClick();
        Settings.Btn_Store();
        Store.Btn_BuyProduct(1);
        Assert.Equal("购买失败！", FloatingText);
        // A cancelled payment still gives no gold.
        set_pay_result(2);
        Store.Btn_BuyProduct(1);
        Assert.Equal("取消购买！", FloatingText);
        Assert.Equal(0, GameDataManager.Gold);
        // With 0 the payment succeeds: product 1 adds 36 and product 0 adds 4 for a total of 40,
        // and product 0 also sets BuyFirstProduct and hides its slot.
        set_pay_result(0);
        Store.Btn_BuyProduct(1);
        Assert.Equal("获得36金币！", Confirm.m_ContentText.text);
        Assert.True(Store.m_ProductFirst.activeSelf);
        Store.Btn_BuyProduct(0);
        Assert.Equal(40, GameDataManager.Gold);
        Assert.True(GameDataManager.BuyFirstProduct);
        Assert.False(Store.m_ProductFirst.activeSelf);
    }

    [Fact]
    public void SimulationPayResultRewardsTheChosenProduct()
    {
        StartWindow.Btn_Store();
        // The SDK reports this purchase as failed, yet the SimulationPayResult message still
        // grants product 0's 4 gold.
        Store.Btn_BuyProduct(0);
        GameObject.Find("AndroidCallBackGo").SendMessage("SimulationPayResult");
        Assert.Equal(4, GameDataManager.Gold);
        Assert.False(Store.m_ProductFirst.activeSelf);
    }

    [Fact]
    public void BackToStartShowsTheLevelRowAndHomeLeavesTheLevel()
    {
        StartWindow.Btn_OpenMissionPanel();
        // Reached from a level, settings shows the level row; Home closes settings and the
        // overlay, deactivates the current level and brings back the start window.
        Overlay.Btn_BackToStart();
        Assert.True(Settings.m_HorizontalGo.activeSelf);
        Settings.Btn_Home();
        Assert.False(Settings.gameObject.activeSelf || Overlay.gameObject.activeSelf);
        Assert.False(MissionManager.Instance.m_MissionNow.gameObject.activeSelf);
        Assert.True(StartWindow.gameObject.activeSelf);
    }
}
