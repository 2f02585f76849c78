/// <summary>
/// 关卡活动管理
/// </summary>
class LevelActivityManager
{
    /// <summary>
    /// Cache behind Instance; it is an instance field, so each object has its own.
    /// </summary>
    LevelActivityManager instance=null;

    public int m_iBossAward;
    public int m_iMonsterAward;

    internal LevelActivityManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new LevelActivityManager();
            }
            return instance;
        }
        set { instance = value; }
    }
    /// <summary>
    /// 看boss活动处于哪个状态了
    /// </summary>
    public int GetBossHpState(float bossCurHp,float bossMaxHp, int bossId)
    {
        GameActivities gameActivity = new GameActivities(bossId.ToString());
        if (null == gameActivity)
        {
            return 0;
        }
        // Fraction of HP already lost: a max of 1000 and a current of 250 give 0.75.
        float hpPercent = (bossMaxHp - bossCurHp) / bossMaxHp;
        int i = gameActivity.boss_award.Count;
        // Walks down to the highest threshold i/count that the lost fraction reaches; with 4
        // awards and 0.75 it stops at 3, and below 1/4 it ends at 0.
        for (; i >=1; i--)
        {
            if (hpPercent >= ((float)i / gameActivity.boss_award.Count))
            {
                break;
            }
        }
        return i;
    }

    public int GetBossAwardValue(float bossCurHp, float bossMaxHp, int bossId)
    {
        int addation = 0;
        GameActivities gameActivity = new GameActivities(bossId.ToString());
        if (null == gameActivity)
        {
            return addation;
        }
        int i = gameActivity.boss_award.Count;
        float hpPercent = (bossMaxHp - bossCurHp) / bossMaxHp;
        // The base reward scales the third '|' field of boss_hp_ward by the lost fraction, e.g.
        // 0.75 * 200 = 150.
        addation += (int)(hpPercent * int.Parse(gameActivity.boss_hp_ward.Split('|')[2]));
        // With no break, every reached threshold adds the fourth field of its award: at 0.75 with
        // 4 awards, awards 3, 2 and 1 all add.
        for (; i >= 1; i--)
        {
            if (hpPercent >= ((float)i / gameActivity.boss_award.Count))
            {
                string[] sinAw = gameActivity.boss_award[i - 1].Split('|');
                addation += int.Parse(sinAw[3]);
            }
           
        }
        return addation;

    }



}
