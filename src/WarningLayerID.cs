/// <summary>
/// Kind of warning dialog CWarning builds. Values of 100 and above (Money, Notice, ShopEqu) form
/// the group that CWarning.SetWarningUI handles apart.
/// </summary>
public enum WarningLayerID
{
    Determine,
    Cancellation,
    ShopG,
    VIP,
    SpecialAndDetermine,
    GameLevelSm,
    Reset,
    Reward,
    Clear,
    ALL,
    DetermineOrReturn,
    Smelting,
    UpOrDown,
    DetermineTwo,
    Socket_401,
    DetermineReset,
    Charge,
    Money = 100,
    Notice,
    ShopEqu,
}
