/// <summary>
/// Server state of a dragon mission (DragonMissionInfoData.m_TaskStateus): OnUnlocked is a
/// mission whose time is over and whose result waits to be taken, OnFinished one already taken.
/// </summary>
public enum DragonMissionStatus : int {
    OnUnlocked = 1,
    OnFinished = 2,
}
