/// <summary>
/// Shared declarations used across the game: a callback type that receives a loaded asset, and
/// enums naming windows, sound clips, asset bundles, playback modes and text keys. Some enums also
/// serve as numeric keys. TextID values are turned into strings to look up localized text, and a
/// MissionName ordinal is added to TextID.Mission1 to get that mission's title.
/// </summary>
public delegate void LoadFinishCallBack(UnityEngine.Object Asset);
public enum Depth
{
    Down,
    Mid,
    Top
}
public enum ItemType
{
    Normal,
    BagPop,
    Tip,
    Combi,
    Split
}
public enum CursorDirection
{
    Down,
    Up,
    Left,
    Right
}
public enum WindowName
{
    Window_Start,
    Window_Bag,
    Window_Tips,
    Window_Chat,
    Window_CW,
    Window_Common,
    Window_Setting,
    Window_Store
}
public enum PlayFrameType
{
    Forward,
    PingPong
}
public enum PlayFrameEndType
{
    None,
    Disable,
    Destroy
}

public enum AssetBundleNames
{
    gamedatas,
    textures,
    prefabs,
    sounds,
    others
}
public enum SoundName
{
    bgm,
    button,
    pickup
}
public enum TextID
{
    Language = 100,
    SettingTitle,
    PurchaseSuccess,
    PurchaseFailed,
    TrapedTitle,
    UseGoldContent,
    AdRewardGold,
    AdEnough,
    AdNotReady,
    SkipContent,
    RewardGold,
    GoldNotEnough,
    ConnectionFailedTitle,
    ConnectionFailedContent,
    CongratulationTitle,
    CongratulationContent,
    RestoreSuccess,
    RestoreFailed,
    ApriseContent,
    LanguageTitle,
    SoundTitle,
    /// <summary>
    /// Mission1 works out to 121, so the three mission titles use IDs 121 to 123 and must stay in
    /// the same order as MissionName.
    /// </summary>
    Mission1,
    Mission2,
    Mission3,
    StoreTitle,
    DeleteSaveContent,
    TipTitle,
    BtnRestorePurchase = 200,
    BtnRemoveAd,
    BtnYes,
    BtnCancel,
    BtnBuyGold,
    BtnFreeGold,
    BtnGetGold,
    BtnWatchAd,
    BtnSkip,
    BtnAppraise,
    BtnRestry,
    BtnBackToStart
}
public enum MissionName
{
	Mission1,
	Mission2,
	Mission3
}
