/// <summary>
/// Supplication types (stype). The wish hall has the gold, diamond and dragon wishes below
/// TYPE_REWARD_PET; the pet lottery types start there.
/// </summary>
public enum WishType : int {
    TYPE_REWARD_PET = 4,
}
