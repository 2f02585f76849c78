/// <summary>
/// Side of a friend's assist dragon; AssistDragonData reads the left helper's attack for 1 and
/// the right helper's otherwise.
/// </summary>
public enum AssistPos : int {
    LEFT = 1,
    RIGHT = 2,
}
