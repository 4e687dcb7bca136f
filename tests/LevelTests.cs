/*
 * Exercises the overlay and hint window inside level 0: the tap ripple, skipping a level for gold,
 * closing the level's panel and pop-up, and listing, buying and reusing hints across levels. The
 * saves are deleted before each test, and the first purchase in each test fails for lack of gold
 * until it sets GameDataManager.Gold. A hint counts as bought when the setting "LevelNTipM" is
 * saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest
{
    static Window_Tips Tips => Window<Window_Tips>(WindowName.Window_Tips);
    /// <summary>
    /// FindObjectsOfType skips inactive objects, so hint items hidden for a level drop out of this
    /// array.
    /// </summary>
    static TipItem[] Items => Object.FindObjectsOfType<TipItem>();

    public LevelTests()
    {
        // Runs after the base constructor has restarted the game, so every test starts inside
        // level 0.
        StartWindow.Btn_OpenMissionPanel();
    }

    [Fact]
    public void TapOnEmptyScreenPlaysTheRippleAndOnAGraphicNone()
    {
        Transform Ripple = Overlay.m_ClickEffectTrans;
        // By frame 5 the ripple sits on the click point at scale 1, partway through its spin; by
        // frame 17 it is fading; by frame 37 the spin has reached -360 and the scale is back to
        // zero.
        Player.Click(new Vector3(300, 200, 0));
        Frames(5);
        Assert.Equal(new Vector3(300, 200, 0), Ripple.position);
        Assert.InRange(Ripple.eulerAngles.z, -60, -36);
        Assert.Equal(1, Ripple.localScale.x);
        Frames(12);
        Assert.InRange(Ripple.GetComponent<Image>().color.a, 0.1f, 0.9f);
        Frames(20);
        Assert.Equal(-360, Ripple.eulerAngles.z);
        Assert.Equal(Vector3.zero, Ripple.localScale);

        RectTransform Label = (RectTransform)Overlay.m_MissionNameText.transform;
        // The label is moved under the next click so that tap lands on a Graphic; the ripple
        // staying at the old point shows it did not play.
        Label.position = new Vector3(500, 500, 0);
        Label.sizeDelta = new Vector2(100, 100);
        Player.Click(new Vector3(520, 480, 0));
        Frames(2);
        Assert.Equal(new Vector3(300, 200, 0), Ripple.position);
    }

    [Fact]
    public void SkipTakesTheGoldAndCallsTheLevelOnlyWhenThereIsEnough()
    {
        int Skipped = 0;
        // Skip costs 10 gold; the counter records each time the level's callback runs.
        Overlay.ShowSkipBtn(10, () => Skipped++);
        Assert.True(Overlay.m_SkipImage.enabled && Overlay.m_SkipText.enabled);
        Overlay.Btn_Skip();
        Assert.Equal("使用10金币跳过本关？", Confirm.m_ContentText.text);
        // With no gold the confirm only shows the floating message and the callback does not run.
        Confirm.Btn_Yes();
        Assert.Equal("金币不足！", FloatingText);
        Assert.Equal(0, Skipped);
        // The floating message is hidden again by frame 121.
        Frames(121);
        Assert.False(UIRoot.Instance.m_FloatingText.gameObject.activeSelf);
        // 15 gold less the cost of 10 leaves 5, and the callback runs once.
        GameDataManager.Gold = 15;
        Overlay.Btn_Skip();
        Confirm.Btn_Yes();
        Assert.Equal(1, Skipped);
        Assert.Equal(5, GameDataManager.Gold);
        Overlay.HideSkipBtn();
        // Once the button is hidden, a skip opens no confirm.
        Overlay.Btn_Skip();
        Assert.False(Confirm.gameObject.activeSelf);
    }

    [Fact]
    public void PanelCloseAndPopCloseCloseWhatTheLevelHasOpen()
    {
        GameObject Panel = new GameObject("Panel"), Pop = new GameObject("Pop");
        MissionManager.Instance.m_PanelNow = Panel;
        MissionManager.Instance.m_PopNow = Pop;
        // Only the panel is closed; the pop-up stays until its own button, and closing an already
        // hidden panel must not throw.
        Overlay.Btn_PanelClose();
        Assert.False(Panel.activeSelf);
        Assert.True(Pop.activeSelf);
        Overlay.Btn_PopClose();
        Assert.False(Pop.activeSelf);
        Overlay.Btn_PanelClose();
    }

    [Fact]
    public void HelpListsTheHintsAndOpensABoughtOne()
    {
        // Marks hint 1 of level 0 as bought, so its cost label hides while hint 0 still shows 5.
        GameDataManager.SaveSetting("Level0Tip1", "1");
        Overlay.Btn_Help();
        Assert.Equal(2, Items.Length);
        Assert.Equal("线索一", Items[0].m_NameText.text);
        Assert.Equal("5", Items[0].m_ConsumeText.text);
        Assert.True(Items[0].m_ConsumeText.gameObject.activeSelf);
        Assert.False(Items[1].m_ConsumeText.gameObject.activeSelf);
        // A bought hint opens at once: the list is hidden and the picture's fitter takes ratio 2.
        Items[1].m_Button.onClick.Invoke();
        Assert.False(Tips.m_SelectionPanel.activeSelf);
        Assert.Equal(2, Tips.m_TipPic.GetComponent<AspectRatioFitter>().aspectRatio);
        Tips.Btn_CloseTip();
        Assert.False(Tips.m_TipPanel.activeSelf);
        // Buying gold closes the hints and opens the store.
        Tips.Btn_BuyGold();
        Assert.False(Tips.gameObject.activeSelf);
        Assert.True(Window<Window_Store>(WindowName.Window_Store).gameObject.activeSelf);
    }

    [Fact]
    public void ALockedHintIsBoughtWithGold()
    {
        Overlay.Btn_Help();
        // With no gold the confirm fails and no tip opens.
        Tips.Btn_ItemClick(0);
        Confirm.Btn_Yes();
        Assert.Equal("金币不足！", FloatingText);
        Assert.False(Tips.m_TipPanel.activeSelf);
        // 8 gold less the cost of 5 leaves 3; the purchase is saved as Level0Tip0, the tip opens
        // and the item's cost label hides.
        GameDataManager.Gold = 8;
        Tips.Btn_ItemClick(0);
        Assert.Equal("使用5金币查看提示？", Confirm.m_ContentText.text);
        Confirm.Btn_Yes();
        Assert.Equal(3, GameDataManager.Gold);
        Assert.True(GameDataManager.GetSetttingData("Level0Tip0"));
        Assert.True(Tips.m_TipPanel.activeSelf);
        Assert.False(Items[0].m_ConsumeText.gameObject.activeSelf);
    }

    [Fact]
    public void HintItemsAreReusedAddedAndHiddenAcrossLevels()
    {
        Overlay.Btn_Help();
        TipItem First = Items[0];
        // Level 1 reuses the first item object and adds a third costing 20; level 2 has one hint,
        // so the extra items are hidden and Single finds the one still active.
        GameManager.Instance.BackToStart();
        GameManager.Instance.StartMission(1);
        Overlay.Btn_Help();
        Assert.Same(First, Items[0]);
        Assert.Equal("20", Items[2].m_ConsumeText.text);
        GameManager.Instance.BackToStart();
        GameManager.Instance.StartMission(2);
        Overlay.Btn_Help();
        Assert.Equal("10", Assert.Single(Items).m_ConsumeText.text);
    }
}
