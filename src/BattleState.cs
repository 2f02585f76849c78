/// <summary>
/// Battle stage sent as "state" with RefreshMonstersExHandler; the values are those of
/// E_LevelModel, and Boss is the stage in which WaveRefreshManager runs the side waves of a boss.
/// </summary>
public enum BattleState : int {
    Boss = (int)E_LevelModel.stage_4,
}
