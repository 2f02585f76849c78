/// <summary>
/// Battle side of a pet; the values are the slots of GameData.me.activePet (E_PetPos).
/// </summary>
public enum PetLocationType : int {
    LEFT = (int)E_PetPos.InPos_1,
    RIGHT = (int)E_PetPos.InPos_2,
}
