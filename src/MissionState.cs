/// <summary>
/// State of a dragon mission in the task panel (DragonMissionInfoData.m_TaskStateus). 1 and 3 are
/// results still to be shown, so they open the account panel.
/// </summary>
public enum MissionState : int {
    Waiting = 0,
    InProgress_Success = 1,
    Success = 2,
    InProgress_Fail = 3,
}
