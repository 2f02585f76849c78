/// <summary>
/// Values of AttributeData.iLevel_UseKey for the chapter groups: it also indexes chapter_List,
/// whose groups are the first digit of the chapter id minus one.
/// </summary>
public enum ELEVELTYPE : int {
    COMMON_LEVEL = 0,
    ELITE_LEVEL = 1,
    CHALLENGE_LEVEL = 2,
}
