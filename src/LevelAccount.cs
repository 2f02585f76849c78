/// <summary>
/// Holds one level's tallies in a shared instance that GetIns creates on first use. Clear drops
/// that instance, so the next GetIns starts over with misson 1 and zeros. GetLevelSumScore scales
/// only the kill and gem scores by 1 + add_rate, truncates, then adds maxComboScore. For example,
/// 100 + 50 at rate 0.25 gives 187.5, which truncates to 187, and adding 30 makes 217.
/// </summary>
public class LevelAccount
{
    public int misson;                //MISSION
    public int killMonsters = 0;    //消灭怪物
    public int maxCombo = 0;        //最大连击数
    public int maxComboScore = 0;    //最大连击分
    public int minComboScore = 0;    //最小连击分
    public int gemStoneScore = 0;    //宝石清除积分
    public int killMonstersScore = 0;//消灭怪物积分
    public int totalScore = 0;        //总积分

    public float sumDamage = 0;        //总伤量
    public float passTime = 0;        //通关时间
    public int score = 0;            //分数
    public int addHPCount = 0;        //生命恢复数量
    public static LevelAccount leveldata = null;

    public LevelAccount()
    {
        this.misson = 1;
        this.killMonsters = 0;
        this.maxCombo = 0;
        this.minComboScore = 0;
        this.sumDamage = 0;
        this.passTime = 0;
        this.score = 0;
        this.totalScore = 0;
    }

    public static LevelAccount GetIns()
    {
        if (leveldata == null)
        {
            leveldata = new LevelAccount();
        }
        return leveldata;
    }

    public void Clear()
    {
        leveldata = null;
    }

    public int GetLevelSumScore(float add_rate)
    {
        return (int)((killMonstersScore + gemStoneScore) * (1 + add_rate)) + maxComboScore;
    }
}
