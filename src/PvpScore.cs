/// <summary>
/// Two plain holders for PvP data: a rank row with id, rank score, name and icon, and the player's
/// score, wins, losses and remaining challenges for the day.
/// </summary>
public class PvpScoreTable
{
    public int id;
    public int rank_score;
    public string name;
    public string icon;
}

public class PvpNetInfo
{
    //// 当前积分
    public int score;

    //// 获胜次数 
    public int win;

    //// 失败次数
    public int lose;

    //// 当日剩余挑战次数
    public int lastTimes;
}
