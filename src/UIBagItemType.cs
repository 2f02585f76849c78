/// <summary>
/// Kind of bag page an empty bag slot belongs to.
/// </summary>
public enum UIBagItemType : int {
}
