/*
 * Spawns enemies for each monster-refresh row under monsterRoot and tracks how many members of
 * each spawned group are still alive. RefreshMonster dispatches on the row's type. Each spawn path
 * takes a new group id from refreshEnemyId, records the group size in refreshEnemy, and tags
 * members with that id through Enemy.SetGroup or shared event args. When BattleMsgCenter raises a
 * kill or death event carrying that id, RemoveEnemyFromGroup counts it down; at zero it spawns the
 * group's drop unless a member left with kill false, then forgets the group and destroys any
 * container object. Team and gold spawns continue over time through coroutines that share one
 * MonsterTeam.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物队伍刷新，负责保存刷新怪物的剩余数量，控制掉落，对怪物分组
/// </summary>
public class MonsterTeamRefresh : MonoBehaviour
{
    /// <summary>
    /// 怪物的父节点
    /// </summary>
    public GameObject monsterRoot;

    /// <summary>
    /// 刷新怪物的生成Y坐标值
    /// </summary>
    float yMax = 45;

    /// <summary>
    /// 刷新怪物的唯一ID号
    /// </summary>
    int refreshEnemyId = 1001;

    /// <summary>
    /// 保存刷新出来的怪物队伍和剩余数量
    /// </summary>
    Dictionary<int, int> refreshEnemy = new Dictionary<int, int>();

    /// <summary>
    /// 保存怪物组的孩子节点
    /// </summary>
    Dictionary<int, GameObject> groupPar = new Dictionary<int, GameObject>();

    /// <summary>
    /// Tracks, per group, whether the drop is still due. It is set true on the first counted death
    /// and forced false by any event whose kill flag is false, and nothing sets it back to true
    /// while the group lives.
    /// </summary>
    Dictionary<int, bool> isDrop = new Dictionary<int, bool>();

    /// <summary>
    /// Counts groups that still have a live count entry, including those whose spawn coroutine is
    /// still adding members.
    /// </summary>
    public int MonsterGroupCount
    {
        get { return refreshEnemy.Count; }
    }

    void Start()
    {
        // Kills and other deaths are counted by the same method; the args' kill flag tells them
        // apart.
        BattleMsgCenter.KilledMonsterHandler += RemoveEnemyFromGroup;
        BattleMsgCenter.EnemyDeadHandler += RemoveEnemyFromGroup;
    }

    void OnDestroy()
    {
        // Unsubscribing stops the static events from calling into this component after it is
        // destroyed.
        BattleMsgCenter.KilledMonsterHandler -= RemoveEnemyFromGroup;
        BattleMsgCenter.EnemyDeadHandler -= RemoveEnemyFromGroup;
    }

    #region 移除组
    /// <summary>
    /// Events lacking groupId or refresh are ignored, as are group ids this component never issued
    /// or has already removed.
    /// </summary>
    public void RemoveEnemyFromGroup(GameObject sender, BattleEventArgs e)
    {
        if (e.Arg.ContainsKey("groupId") && e.Arg.ContainsKey("refresh"))
        {
            int groupId = (int)e.Arg["groupId"];
            MonsterRefreshTypeDb refreshDb = e.Arg["refresh"] as MonsterRefreshTypeDb;
            if (refreshEnemy.ContainsKey(groupId))
            {
                refreshEnemy[groupId] = refreshEnemy[groupId] - 1;
                if (!isDrop.ContainsKey(groupId))
                {
                    isDrop[groupId] = true;
                }
                // The "kill" entry is cast without a presence check, so any event carrying groupId
                // and refresh must also carry it.
                if (!(bool)e.Arg["kill"])
                {
                    isDrop[groupId] = (bool)e.Arg["kill"];
                }
                // Example: a team of 3 killed normally counts 3, 2, 1, 0 and drops on the third
                // event. If the second member instead dies with kill false, the group still closes
                // at zero but nothing drops.
                if (refreshEnemy[groupId] <= 0)
                {
                    if (isDrop[groupId])
                    { 
                        // The drop appears at the position of the member whose event closed the
                        // group, taken from sender.
                        Drop(refreshDb.dropId, sender.transform, refreshDb.monsterData);
                    }
                    isDrop.Remove(groupId);
                    refreshEnemy.Remove(groupId);

                    // Only group-prefab spawns register a container in groupPar; single, team and
                    // gold spawns skip this.
                    if (groupPar.ContainsKey(groupId))
                    {
                        GameObject p = groupPar[groupId];
                        groupPar.Remove(groupId);
                        GameObject.Destroy(p);
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Rolls the drop package and looks up the item it yields. It places that item's model at tr
    /// with identity rotation and unit scale and tags it with the item id. An empty or "0" drop id,
    /// or a rolled item id of "" or "0", spawns nothing.
    /// </summary>
    private void Drop(string dropId, Transform tr, EnemyDataClass enemyData)
    {
        if (!string.IsNullOrEmpty(dropId) && dropId!="0")
        {
            EnemyDropData drop = new EnemyDropData(dropId);

            string iidString = drop.GetEnemyDropInfo();
            if (!string.Empty.Equals(iidString) && !"0".Equals(iidString))
            { 
                //去其他表取
                ItemDataClass idc = new ItemDataClass(int.Parse(iidString));
                
                Object asset = AssetsGetter.Instance.GetAsset(idc.Item_Model);
                
                //动态加载
                if (asset==null)
                {
                    // The log names the drop package id, not the model that failed to load.
                    Debuger.LogError("资源名：" + dropId + " Get失败！！");
                    return;
                }
                GameObject obj = Instantiate(asset) as GameObject;
                Transform objTr= obj.transform;
                objTr.position = tr.position;
                objTr.rotation=Quaternion.identity;
                objTr.localScale=Vector3.one;

                Identity iden = NGUITools.AddMissingComponent<Identity>(obj);
                iden.SetId(iidString);
            }
        }
    }

    #region 刷新组
    /// <summary>
    /// Null rows and unknown types spawn nothing and consume no group id.
    /// </summary>
    public void RefreshMonster(MonsterRefreshTypeDb monsterDb)
    {
        if (monsterDb != null)
        {
            switch (monsterDb.type)
            {
                //单个刷新(包括BOSS)
                case MonsterRefreshType.Single:
                    {
                        // Single spawns are a group of one, so the first counted death closes the
                        // group.
                        refreshEnemy.Add(refreshEnemyId, 1);
                        Play(refreshEnemyId, monsterDb, monsterRoot);
                        refreshEnemyId++;
                    }
                    break;
                //队伍刷新
                case MonsterRefreshType.Team:
                    {
                        RefreshTeam(monsterDb);
                    }
                    break;
                case MonsterRefreshType.Group:
                    {
                        RefeshGroup(monsterDb);
                    }
                    break;
                case MonsterRefreshType.Gold:
                    {
                        RefeshGold(monsterDb);
                    }
                    break;
                case MonsterRefreshType.FallingStone:
                    {
                        RefreshFallingStone(monsterDb);
                    }
                    break;
                default:
                    break;
            }
        }  
    }

    /// <summary>
    /// Registers a group sized to the number of stones in one randomly chosen stone group, then
    /// starts one FallingStoneManager coroutine per stone. All stones share the same event args,
    /// which carry this group id, the row, and kill false.
    /// </summary>
    private void RefreshFallingStone(MonsterRefreshTypeDb monsterDB)
    {
        //读取陨石组
        string[] stoneGroupId = monsterDB.parameter.Split(';');

        GameObject pfb = AssetsGetter.Instance.GetAsset(monsterDB.animator) as GameObject;

        BattleEventArgs e = new BattleEventArgs();
        e.Arg["refresh"] = monsterDB;
        e.Arg["groupId"] = refreshEnemyId;
        e.Arg["kill"] = false;
        refreshEnemy[refreshEnemyId] = 0;
        int t = UnityEngine.Random.Range(0, stoneGroupId.Length);
        FallingStoneDataClass evelData = new FallingStoneDataClass(stoneGroupId[t]);
        // Stones are separated by '&', and each stone is "min|max;x". The delay is random within
        // min..max and x is passed to Begin as a float; for example "1|3;20" waits between 1 and 3
        // seconds.
        string[] stoneGroupOne = evelData.sequence_missile.Split('&');
        int stoneCount = stoneGroupOne.Length;
        refreshEnemy[refreshEnemyId] = stoneCount;
        refreshEnemyId++;
        for (int i = 0; i < stoneGroupOne.Length; i++)
        {
            string[] stoneDetail = stoneGroupOne[i].Split(';');
            string[] stoneTime = stoneDetail[0].Split('|');
            float time = UnityEngine.Random.Range(float.Parse(stoneTime[0]), float.Parse(stoneTime[1]));
            StartCoroutine(FallingStoneManager.GetIns().Begin(time, float.Parse(stoneDetail[1]), pfb, e));
        }
    }

    /// <summary>
    /// Parameter format is "count;interval": the first enemy spawns now and the other count-1
    /// follow one per interval. With "4;2.5", one spawns at once and three more at 2.5, 5 and 7.5
    /// seconds.
    /// </summary>
    private void RefreshTeam(MonsterRefreshTypeDb monsterDb)
    {
        string[] p = monsterDb.parameter.Split(';');
        int num = int.Parse(p[0]);
        refreshEnemy[refreshEnemyId] = num;

        Play(refreshEnemyId, monsterDb, monsterRoot);
        num--;

        float timeInterval = float.Parse(p[1]);
        // Passing null as the range leaves timeExtent null; only the gold coroutine reads it.
        MonsterTeam monster = new MonsterTeam(refreshEnemyId, monsterDb, num, timeInterval, null);
        refreshEnemyId++;
        StartCoroutine("ContinueRefreshMonster", monster);
    }

    /// <summary>
    /// 队伍刷新
    /// </summary>
    /// <returns></returns>
    IEnumerator ContinueRefreshMonster(MonsterTeam team)
    {
        // The wait comes before the count check, so a chain whose count is already zero still
        // waits one interval before ending. Each run that spawns starts a fresh run by name with
        // the same MonsterTeam.
        yield return new WaitForSeconds(team.timeInterval);

        if (team.num > 0)
        {
            Play(team.refresh, team.monsterDb, monsterRoot);
            team.num--;
            StartCoroutine("ContinueRefreshMonster", team);
        }
    }

    /// <summary>
    /// Instantiates the prefab named by parameter under monsterRoot; each of its children is a
    /// spawn point that receives one enemy model. The group size is the actual child count, and any
    /// mismatch with mob_count is only logged. A single Animation on the container plays the
    /// group's clip.
    /// </summary>
    void RefeshGroup(MonsterRefreshTypeDb monsterDb)
    {
        //创建
        GameObject go = null;
        try
        {
            go = AssetsGetter.Instance.GetAsset(monsterDb.parameter) as GameObject;
            go = NGUITools.AddChild(monsterRoot, go);

            if (go.transform.childCount!=monsterDb.mob_count)
            {
                Debuger.LogError("实际出怪数:" + go.transform.childCount + "!=表里填写数:" + monsterDb.mob_count+"-----组id号---"+monsterDb.id);
            }

            go.AddComponent<EnemyDestroy>();
        }
        catch (System.Exception e)
        {
            // A failure while loading or placing the prefab logs and returns before any group id
            // is consumed.
            Debuger.LogError("Instantiate is null:" + monsterDb.parameter + "_" + e.ToString());
            return;
        }
        // Counting children rather than mob_count makes the group close when every spawned member
        // is gone.
        refreshEnemy.Add(refreshEnemyId, go.transform.childCount);
        groupPar.Add(refreshEnemyId, go);
        //加载模型
        GameObject pfb = AssetsGetter.Instance.GetAsset(monsterDb.monsterData.mod) as GameObject;
        //加载动画
        Animation anim = go.AddComponent<Animation>();
        // The clip path takes the chapter from the text before the first underscore: animator
        // "c3_loop" loads Animations/team/chapter_c3/c3_loop.
        AnimationClip clip = Resources.Load("Animations/team/chapter_" + monsterDb.animator.Split('_')[0] + "/" + monsterDb.animator) as AnimationClip;
        if (clip != null) anim.AddClip(clip, clip.name);
        anim.clip = clip;

        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject _child = BattleUtils.AddChild(go.transform.GetChild(i).gameObject, pfb);
            _child.SendMessage("InitEnemyData", monsterDb.monsterData);
            _child.GetComponent<Enemy>().SetGroup(refreshEnemyId, monsterDb, clip);
            go.transform.GetChild(i).gameObject.AddComponent<EnemyDestroy>();
        }
        refreshEnemyId++;
        anim.Play();
    }

    /// <summary>
    /// Spawns one enemy model under root, initialises its data by message, and tags it with the
    /// group. The caller has already set the group count.
    /// </summary>
    void Play(int group, MonsterRefreshTypeDb monsterDb, GameObject root)
    {
        GameObject go = null;
        try
        {
            go = AssetsGetter.Instance.GetAsset(monsterDb.monsterData.mod) as GameObject;
            go = BattleUtils.AddChild(root, go);
            go.AddComponent<EnemyDestroy>();
            go.SendMessage("InitEnemyData", monsterDb.monsterData);
        }
        catch (System.Exception e)
        {
            Debuger.LogError("Instantiate null:" + monsterDb.monsterData.mod + "_" + e.ToString() + "wave id:" + monsterDb.id);
            return;
        }

        Animation gpAnim = go.AddComponent<Animation>();
        string animatorPath = "Animations/team/chapter_" + monsterDb.animator.Split('_')[0] + "/" + monsterDb.animator;

        try
        {
            // The enemy is tied to its group before the clip loads, so a failed load still lets
            // the group count reach zero; SetGroup is repeated with the clip once it loads.
            go.GetComponent<Enemy>().SetGroup(group, monsterDb, null);
            AnimationClip clip = Resources.Load(animatorPath) as AnimationClip;
            gpAnim.AddClip(clip, clip.name);
            gpAnim.clip = clip;
            go.GetComponent<Enemy>().SetGroup(group, monsterDb, clip);
            gpAnim.Play();
        }
        catch (System.Exception e)
        {
            Debuger.LogError("Load path error:" + animatorPath + "_" + e.ToString());
        }
    }

    #endregion

    /// <summary>
    /// 金币怪分组
    /// </summary>
    /// <param name="monsterDb"></param>
    void RefeshGold(MonsterRefreshTypeDb monsterDb)
    {
        // Parameter format is "count;min|max": the first gold enemy spawns at once and the rest
        // follow at random delays.
        string[] p = monsterDb.parameter.Split(';');
        int num = int.Parse(p[0]);
        refreshEnemy[refreshEnemyId] = num;

        GoldMonsterPlay(refreshEnemyId, monsterDb, monsterRoot);
        num--;

        string[] time = p[1].Split('|');

        float timeExtend0 = float.Parse(time[0]);
        float timeExtend1 = float.Parse(time[1]);
        MonsterTeam monster = new MonsterTeam(refreshEnemyId, monsterDb, num, 0, new float[] { timeExtend0, timeExtend1 });
        refreshEnemyId++;
        StartCoroutine("ContinueRefreshGoldMonster", monster);
    }

    /// <summary>
    /// Each delay is drawn from the range shifted by the carried offset; the offset then becomes
    /// max plus the old offset minus the delay. With range 2..4 and offset 0, a delay of 3 sets the
    /// offset to 1, so the next delay comes from 3..5. Unlike the team chain, a count of zero ends
    /// here without waiting.
    /// </summary>
    IEnumerator ContinueRefreshGoldMonster(MonsterTeam team)
    {
        if (team.num > 0)
        {
            float waitTime = Random.Range(team.timeExtent[0] + team.m_fTimeOffsetValue, team.timeExtent[1] + team.m_fTimeOffsetValue);
            team.m_fTimeOffsetValue = team.timeExtent[1] + team.m_fTimeOffsetValue - waitTime;
            yield return new WaitForSeconds(waitTime);

            GoldMonsterPlay(team.refresh, team.monsterDb, monsterRoot);
            team.num--;
            StartCoroutine("ContinueRefreshGoldMonster", team);
        }
    }

    /// <summary>
    /// If animator contains '|', the enemy is placed at a random whole x from -13 to 12 at height
    /// 45 and moved upward by SimpleMove for a random time between the two values. Otherwise it
    /// plays a chapter clip, as Play does.
    /// </summary>
    void GoldMonsterPlay(int group, MonsterRefreshTypeDb monsterDb, GameObject root)
    {
        GameObject go = null;
        try
        {
            go = AssetsGetter.Instance.GetAsset(monsterDb.monsterData.mod) as GameObject;
            go = BattleUtils.AddChild(root, go);
            go.AddComponent<EnemyDestroy>();
            go.SendMessage("InitEnemyData", monsterDb.monsterData);
            go.GetComponent<Enemy>().SetGroup(group, monsterDb, null);
            if (monsterDb.animator.Contains("|"))
            {
                float x = Random.Range(-13, 13);
                go.transform.localPosition = new Vector3(x, 45, 0);
                string[] animator = monsterDb.animator.Split('|');
                float moveTime = Random.Range(float.Parse(animator[0]), float.Parse(animator[1]));
                go.gameObject.AddComponent<SimpleMove>().StartMove(moveTime, Vector3.up);

            }
            else
            {
                Animation gpAnim = go.AddComponent<Animation>();
                string animatorPath = "Animations/team/chapter_" + monsterDb.animator.Split('_')[0] + "/" + monsterDb.animator;
                try
                {
                    AnimationClip clip = Resources.Load(animatorPath) as AnimationClip;
                    gpAnim.AddClip(clip, clip.name);
                    gpAnim.clip = clip;
                    go.GetComponent<Enemy>().SetGroup(group, monsterDb, clip);
                    gpAnim.Play();
                }
                catch (System.Exception e)
                {
                    Debuger.LogError("Load path error:" + animatorPath + "_" + e.ToString());
                }
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError("Instantiate null:" + monsterDb.monsterData.mod + "_" + e.ToString());
            return;
        }

        
       
    }
}

/// <summary>
/// 每个组刷新怪物数据
/// </summary>
public class MonsterTeam
{
    /// <summary>
    /// Shared state for one spawn coroutine chain: refresh is the group id, and num counts the
    /// spawns still to make and drops by one with each spawn.
    /// </summary>
    public MonsterRefreshTypeDb monsterDb;

    //怪物组ID号
    public int refresh;

    //组的怪物数量
    public int num;

    //刷新时间间隔
    public float timeInterval;

    //刷新时间间隔的浮动值
    public float m_fTimeOffsetValue;

    //刷新时间间隔的范围
    public float[] timeExtent = new float[2];

    /// <summary>
    /// timeExtent replaces the field's two-element default, so a null argument leaves it null;
    /// m_fTimeOffsetValue starts at 0.
    /// </summary>
    public MonsterTeam(int refreshID, MonsterRefreshTypeDb db, int number, float timeInterval, float[] timeExtent)
    {
        this.monsterDb = db;
        this.refresh = refreshID;
        this.num = number;
        this.timeInterval = timeInterval;
        this.timeExtent = timeExtent;
    }
}
