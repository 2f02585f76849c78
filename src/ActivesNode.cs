using System;
using System.Collections.Generic;

/// <summary>
/// One step of an activity as the server sends it: view and activity ids, state (0 running, 1
/// claimable, 2 claimed), progress count against total, the award string and its rewards, and the
/// time window when the activity is time-limited.
/// </summary>
public class ActivesNode
{
    private int viewid;
    private int activityId;
    private int state;
    private string awardsconfig;
    private float count;
    private int total;
    private string gamelevel;

    public List<CReward_Data> rewards = new List<CReward_Data>();
    public bool TimeLimit;
    public DateTime StartTime;
    public DateTime EndTime;
    /// <summary>
    /// Days left, for activities that report them (month cards).
    /// </summary>
    public int LastTime;

    public void setViewid(int id)
    {
        viewid = id;
    }

    public void setActivityId(int id)
    {
        activityId = id;
    }

    public int getActivityId()
    {
        return activityId;
    }

    public void setState(int s)
    {
        state = s;
    }

    public int getState()
    {
        return state;
    }

    public void setAwardsconfig(string config)
    {
        awardsconfig = config;
    }

    public void setCount(float c)
    {
        count = c;
    }

    public float getCount()
    {
        return count;
    }

    public void setTotal(int t)
    {
        total = t;
    }

    public int getTotal()
    {
        return total;
    }

    /// <summary>
    /// Name of the stage that a stage-clear activity asks for.
    /// </summary>
    public void setGamelevel(string name)
    {
        gamelevel = name;
    }
}
