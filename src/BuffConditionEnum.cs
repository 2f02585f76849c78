/// <summary>
/// Buff conditions that skills test when they fire.
/// </summary>
public static class BuffConditionEnum {
    /// <summary>
    /// A buff with this condition is added when the skill that owns it is triggered.
    /// </summary>
    public const E_BuffTriggerCondition TRIGGER = E_BuffTriggerCondition.ByHand;
}
