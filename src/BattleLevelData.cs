/*
 * Holds a level ID and the enemy level, copied from the stage_level of either a GameActivities or
 * a GameLevel record.
 */
using proto_file.game;

public class BattleLevelData
{
    public int levelID;
    public int enemyLV;

    public BattleLevelData(int levelid, GameActivities gl)
    {
        levelID = levelid;
        enemyLV = gl.stage_level;

    }

    public BattleLevelData(int levelid, GameLevel gl)
    {
        levelID = levelid;
        enemyLV = gl.stage_level;
    }
}
