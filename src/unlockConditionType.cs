/// <summary>
/// Type of a chapter unlock condition ("type|value" in the chapter table).
/// </summary>
public enum unlockConditionType : int {
    comleteGameLevel = 1,
    heroLevel = 2,
}
