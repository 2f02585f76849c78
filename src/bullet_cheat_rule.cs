/// <summary>
/// Cheat types written to the battle's cheat_report.type list.
/// </summary>
public static class bullet_cheat_rule {
    /// <summary>
    /// The combo score went past what the hit count allows.
    /// </summary>
    public const int InValidComboScoreRule = 1;
}
