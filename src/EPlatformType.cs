/// <summary>
/// Login platform numbers (LoginAccount.Platform).
/// </summary>
public static class EPlatformType
{
    public const int EpwanType = 3;
}
