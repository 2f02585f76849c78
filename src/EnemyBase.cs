/*
 * Shared combat behaviour for enemies: it loads stats from an EnemyDataClass, adds the enemy to
 * battle-wide tallies and the monster list, and announces its birth through BattleMsgCenter (plus
 * boss HP for type "5"). Hits arrive through OnTriggerEnter2D, the laser entry points and the
 * ReleaseSkillHandler subscription. Each one becomes a QtResult with a negative value, handed to
 * the virtual SetEnemyHp, which is empty here. SetDamage lets EnemyHitHandler and
 * EnemyDamageAccountHandler listeners claim a hit by setting handler before HP is touched. OnDead
 * awards score and spawns drops, and Clear plays the death effect and schedules destruction after
 * destroytime.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("怪物逻辑/怪物基类") ]
public class EnemyBase : MonsterDataBase
{
    public MonsterSize monsterSize;
    /// <summary>
    /// Effect anchors. InitEnemyData replaces any left unassigned with this transform, so OnDead,
    /// Clear and hit handling can read their positions.
    /// </summary>
    public Transform dieEffPos;
    public Transform hitEffPos;
    public Transform buffEffPos;
    /// <summary>
    /// Spawned at dieEffPos by both OnDead and Clear.
    /// </summary>
    public GameObj deadEffect;
    /// <summary>
    /// Delay in seconds that Clear waits before DestroyThisObj removes the object.
    /// </summary>
    public float destroytime;

    /// <summary>
    /// kill is set by OnDead. isdead is only read, by SkillDamage, to ignore skill broadcasts.
    /// </summary>
    protected bool kill;
    protected bool isdead;
    /// <summary>
    /// Item id chosen once in InitEnemyData by the weighted roll. isDrop records that the roll gave
    /// a usable id, so SetDrops spawns that item on death.
    /// </summary>
    private string dropid = string.Empty;
    private bool isDrop;

    [SerializeField]
    private bool _lgSwitch = false;
    public bool lgSwitch
    {
        get { return _lgSwitch; }
        set { _lgSwitch = value; }
    }

    /// <summary>
    /// Both are reset to 0 in InitEnemyData. UpdateEnemyAttribute scales hurt_rate by (1 + val) and
    /// adds val to hurt_val.
    /// </summary>
    public float hurt_rate { get; set; }
    public float hurt_val { get; set; }

    [HideInInspector]
    public List<GameObject> mCacheBulletsList = new List<GameObject>();
    
    #region 界面显示信息
    [HideInInspector]
    public List<EnemyAttributeType> enemyAttList = new List<EnemyAttributeType>();
	[HideInInspector]
	public List<string> enemyIconList = new List<string>();
    #endregion

    protected virtual void Awake()
    {
        // Every enemy receives every broadcast skill release. OnDestroy removes the handler so the
        // static event does not call back into a destroyed enemy.
        BattleMsgCenter.ReleaseSkillHandler += SkillDamage;
    }

    protected virtual void OnDestroy()
    {
		BattleMsgCenter.ReleaseSkillHandler -= SkillDamage;
    }

    /// <summary>
    /// Applies one modifier by casting the int code to EnemyAttributeType, and codes not listed are
    /// ignored. Every case is additive except the hurt rate, which compounds.
    /// </summary>
    public void UpdateEnemyAttribute(int type, float val)
    {
        switch ((EnemyAttributeType)type)
        {
            //防御力
            case EnemyAttributeType.i_def:
                enemyData.def += val;
                break;
            //元素防御力
            case EnemyAttributeType.i_eDef:
                enemyData.elementDef += val;
                break;
            //伤害比
            case EnemyAttributeType.i_hurtRate:
                // Multiplicative: two boosts of 0.1 give a factor of 1.1 × 1.1 = 1.21, not 1.2.
                hurt_rate *= 1f + val;
                break;
            //伤害值
            case EnemyAttributeType.i_hurtVal:
                hurt_val += val;
                break;
            //最大生命值
            case EnemyAttributeType.i_maxHp:
                // Goes through the maxHp setter, which also sets hp to the new maximum (or to the
                // stored current_hp for type "5" in Expedition battles), so raising max HP also
                // refills HP.
                maxHp += val;
                break;
            //攻击力
            case EnemyAttributeType.i_atk:
                enemyData.atk += val;
                break;
            //元素攻击力
            case EnemyAttributeType.i_element_atk:
                enemyData.elementAtk += val;
                break;
        }
    }
    /// <summary>
    /// Must run before the enemy takes damage or dies. The base call sets enemyData and HP, then
    /// this resolves the drop, registers the enemy in BattleStatic.monsters and fills in the effect
    /// anchors.
    /// </summary>
    public override void InitEnemyData( EnemyDataClass e)
    {
        // The base call assigns maxHp, whose setter also sets hp, so both are ready for the
        // tallies below.
        base.InitEnemyData(e);
        //敌人伤害比值
        hurt_rate = 0f;
        hurt_val = 0f;


        Dictionary<int, int> monster_hp_list = BattleDataClass.monster_hp_list;
        int key = BattleDataClass.level_key;
        // Adds the average of hp and maxHp to this level's HP tally; right after the base call
        // both are usually e.hp, so 800 and 800 add 800. The indexer read requires level_key to
        // already be present in the dictionary.
        monster_hp_list[key] = monster_hp_list[key] + (int)((this.hp + this.maxHp) * 0.5f);

        // Builds a comma-separated list of spawned ids for the round: the first id is stored
        // alone, later ones are appended as ",id", e.g. "12" then "12,15".
        if (string.IsNullOrEmpty(BattleDataChecker.checker.safelog.RoundEnemyIDList))
        {
            BattleDataChecker.checker.safelog.RoundEnemyIDList = e.id;
        }
        else
        {
            BattleDataChecker.checker.safelog.RoundEnemyIDList += e.id.Insert(0, ",");
        }
        //通知敌人出生
        if (BattleMsgCenter.OnEnemyBornHandler != null)
        {
            BattleEventArgs arg = new BattleEventArgs();
            // Listeners receive this component under the "enemyclass" key, alongside the
            // GameObject as sender.
            arg.Arg["enemyclass"] = this;
            BattleMsgCenter.OnEnemyBornHandler(this.gameObject, arg);
        }

        // Only type "5" enemies raise BossHpChangedHandler at spawn. The event carries hp as the
        // hp/maxHp ratio, together with the raw remaining and maximum values, the score and a
        // QtResult holding current HP.
        if (this.enemyData.type == "5")
        {
            BattleEventArgs be = new BattleEventArgs();
            if (BattleMsgCenter.BossHpChangedHandler != null)
            {
                QtResult qt = new QtResult();
                qt.value = this.hp;
                be = new BattleEventArgs();
                be.Arg.Add("hp", this.hp / this.maxHp);
                be.Arg.Add("result", qt);
                be.Arg.Add("score", this.enemyData.score);
                be.Arg.Add("rest_hp", this.hp);
                be.Arg.Add("max_hp", this.maxHp);

                //通知boss的应用
                BattleMsgCenter.BossHpChangedHandler(this.gameObject, be);
            }
        }

        // A packid of "0" skips the drop table. Otherwise the weighted roll in EnemyDropData picks
        // the id once, at spawn, and an empty or "0" result is treated as no item.
        if (this.enemyData.packid != "0")
        {
            dropid = enemyData.enemyDropData.GetEnemyDropInfo();
            if (dropid != string.Empty && dropid != "0")
            {
                isDrop = true;
                // Types "3", "4" and "5" get no drop marker. Others get the dropTip prefab placed
                // at the origin of their first child, which therefore must exist.
                if (enemyData.type != "3" && enemyData.type != "4" && enemyData.type != "5")
                {
                    GameObject eleIcon_ins = MonoBehaviour.Instantiate(BattleSceneStaticRef.instance.dropTip) as GameObject;
                    eleIcon_ins.transform.parent = transform.GetChild(0);
                    eleIcon_ins.transform.localPosition = Vector3.zero;
                    eleIcon_ins.transform.localRotation = Quaternion.identity;
                    eleIcon_ins.transform.localScale = Vector3.one;
                }
            }
        }

        // Registers in the shared monster list, so InitEnemyData must run once per enemy or it is
        // listed twice.
        BattleStatic.monsters.Add(this);

        dieEffPos = dieEffPos == null ? transform : dieEffPos;
        hitEffPos = hitEffPos == null ? transform : hitEffPos;
        buffEffPos = buffEffPos == null ? transform : buffEffPos;
    }

    /// <summary>
    /// Like the parameterless overload, but first spawns the given prefab at each bullet through
    /// CreateJewelry. Entries already destroyed fail Unity's null test and are skipped.
    /// </summary>
    public void ClearCacheBullets(GameObject prefab)
    {
        foreach (var item in mCacheBulletsList)
        {
            if (item)
            {
                BattleStatic.CreateJewelry(item.transform, Quaternion.identity, prefab);
                // ClearBullet is sent without requiring a receiver, and removal from
                // BattleStatic.BulletList keeps the shared list from holding the destroyed object.
                item.SendMessage("ClearBullet", SendMessageOptions.DontRequireReceiver);
                BattleStatic.BulletList.Remove(item);
                Destroy(item);
            }
        }
        // Emptied after the loop, because changing a List while a foreach walks it throws.
        mCacheBulletsList.Clear();
    }

    public void ClearCacheBullets()
    {
        foreach (var item in mCacheBulletsList)
        {
            if (item)
            {
                item.SendMessage("ClearBullet", SendMessageOptions.DontRequireReceiver);
                BattleStatic.BulletList.Remove(item);
                Destroy(item);
            }
        }
        mCacheBulletsList.Clear();
    }

    /// <summary>
    /// Adds the score, truncated to int, to three separate tallies (fight score, level account and
    /// round log), then spawns drops and sets kill. The object itself is not destroyed here.
    /// </summary>
    protected virtual void OnDead(QtResult qt)
    {
        ObjectAdapterManager.GetIns().AdapterInstantiate(this.deadEffect, this.dieEffPos.position, Quaternion.identity);
        
        //敌人死亡的时候添加得分
        BattleDataClass.playerData.fightScore += (int)enemyData.score;
        LevelAccount.GetIns().killMonstersScore += (int)enemyData.score;
        BattleDataChecker.checker.safelog.RoundKillEnemyScore += (int)enemyData.score;
        SetDrops();

        kill = true;

        if (BattleSceneStaticRef.instance.monsterDieAudio)
        {
            // The die sound is instantiated as its own GameObject, so it does not depend on this
            // enemy surviving.
            GameObject enemy_dead_sound = Instantiate(BattleSceneStaticRef.instance.monsterDieAudio) as GameObject;
        }
        
    }

    /// <summary>
    /// Three drop sources apply in turn: a sequenced box in Tollgate stages, the item rolled at
    /// spawn, and finally either activity drops or a random crystal count.
    /// </summary>
    protected void SetDrops()
    {
        // In Tollgate stage types 1–3, each kill of the level's monsterType consumes the head of
        // mapEnemyDl_List. A head of 0 is removed without spawning a box, so the list still
        // advances by one per matching kill.
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Tollgate)
        {
            GameLevel gl = BattleDataClass.enemyData.gameLevel;
            if (gl.stage_type == 1 || gl.stage_type == 2 || gl.stage_type == 3)
            {
                if (gl.monsterType == enemyData.enemyType)
                {
                    if (AttributeData.GetIns.mapEnemyDl_List.Count > 0)
                    {
                        if (AttributeData.GetIns.mapEnemyDl_List[0] != 0)
                        {
                            BattleStatic.CreateOneBox(
                                AttributeData.GetIns.mapEnemyDl_List[0],
                                transform.position, Quaternion.identity
                            );
                        }
                        // Remove by value deletes the first equal element, which is the head
                        // itself.
                        AttributeData.GetIns.mapEnemyDl_List.Remove(
                            AttributeData.GetIns.mapEnemyDl_List[0]
                        );
                    }
                }
            }
            
        }

        if (isDrop)
        {
            // dropid came from the drop table. The item's model asset is instantiated at the
            // enemy's position and tagged with that id through Identity.
            ItemDataClass _ItemData = new ItemDataClass(int.Parse(dropid));
            Object item_Object = AssetsGetter.Instance.GetAsset(_ItemData.Item_Model);
            GameObject _item = Object.Instantiate(item_Object) as GameObject;

            Transform _transform = _item.transform;
            _transform.position = this.transform.position;
            _transform.localScale = Vector3.one;
            _item.AddMissingComponent<Identity>().SetId(dropid);
        }

        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
        {
            // In activity battles soul_drop is read as one integer count. Elsewhere it is split as
            // "min;max".
            int dropCount = int.Parse(this.enemyData.soul_drop);
            GameActivities game_activeties = AttributeData.GetIns.getGameActivity();
            // Stage type 1 spawns soul_drop copies of the Jb prefab, but only when that prefab is
            // assigned.
            if (game_activeties.stage_type == 1)
            {
                if (BattleSceneStaticRef.instance.Jb)
                {
                    for (int i = 0; i < dropCount; i++)
                    {
                        BattleStatic.CreateJewelry(this.transform, Quaternion.identity, BattleSceneStaticRef.instance.Jb);
                    }
                }
            }
            else if (game_activeties.stage_type == 2)
            {
                // Stage type 2 has two drop sources: a per-monster entry keyed by the enemy id,
                // then the head of monsterDropSequence. Any exception while spawning is only
                // logged.
                int monsterID = int.Parse(enemyData.id);
                if (BattleDataClass.monsterDropInfoTable.ContainsKey(monsterID))
                {

                    try
                    {
                        //*******item table.
                        ItemDataClass _temp = new ItemDataClass(
                        BattleDataClass.monsterDropInfoTable[monsterID].item_id);

                        for (int i = 0; i < BattleDataClass.monsterDropInfoTable[monsterID].item_amount; i++)
                        {
                            GameObject _eUnionItem = GameObject.Instantiate(AssetsGetter.Instance.GetAsset(_temp.Item_Model), this.transform.position, Quaternion.identity) as GameObject;
                            Identity eitentity_node = _eUnionItem.AddMissingComponent<Identity>();
                            eitentity_node.SetId(_temp.Id.ToString());
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogError("Error Code:" + e.ToString());
                    }
                }
                if (BattleDataClass.monsterDropSequence[0] != null)
                {
                    try
                    {
                        //*******item table.
                        ItemDataClass _temp = new ItemDataClass(
                        BattleDataClass.monsterDropSequence[0].item_id);
                        for (int i = 0; i < BattleDataClass.monsterDropSequence[0].item_amount; i++)
                        {
                            GameObject _eUnionItem2 = GameObject.Instantiate(AssetsGetter.Instance.GetAsset(_temp.Item_Model), this.transform.position, Quaternion.identity) as GameObject;

                            Identity eitentity_node2 = _eUnionItem2.AddMissingComponent<Identity>();
                            eitentity_node2.SetId(_temp.Id.ToString());
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogError("Error Code:" + e.ToString());
                    }
                }
                // The head is removed on every kill in these stages, whether or not it held an
                // entry, so the sequence advances once per death.
                BattleDataClass.monsterDropSequence.RemoveAt(0);
            }
        }
        else
        {
            // A soul_drop of "2;5" gives Random.Range(2, 6), i.e. 2 to 5 crystals, because the int
            // overload excludes its upper bound.
            string[] soul_drop = enemyData.soul_drop.Split(new char[] { ';' });
            int left = int.Parse(soul_drop[0]);
            int right = int.Parse(soul_drop[1]);

            int dropnum = UnityEngine.Random.Range(left, right + 1);
            GameObject jewelry = null;
            // isBz selects crystal prefab index 1 and otherwise index 0, so GetCrystalList must
            // hold at least two entries when isBz is set.
            if (PlayerManager.instance.isBz)
            {
                jewelry = PlayerManager.instance.GetCrystalList()[1];
            }
            else {
                jewelry = PlayerManager.instance.GetCrystalList()[0];
            }

            for (int i = 0; i < dropnum; i++)
            {
                BattleStatic.CreateJewelry(this.transform, Quaternion.identity, jewelry);
            }
        }

    }

    /// <summary>
    /// Every damage path ends here with a negative value. This base version does nothing, so HP
    /// only changes in an override.
    /// </summary>
    public virtual void SetEnemyHp(QtResult qlt)
    {

    }

    //获取伤害结果
    protected QtResult GetDamage(string id)
    {
        BulletDamageClass bulletdamageclass = null;
        try
        {
            bulletdamageclass = BattleDataClass.bulletDatas[id];
        }
        catch (System.Exception e)
        {
            Debuger.Log(e.ToString());
        }
        return QtCount.CalPlayerDamage(bulletdamageclass, this);
    }

    //碰撞处理
    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        //玩家使用技能伤害
        if (other.gameObject.CompareTag("Bullet_Use_Skill"))
        {
            SimpleBullet bullet = other.GetComponent<SimpleBullet>();
            bullet.TaskDone(this.hitEffPos);
            if (enemyData.enemyType == MonsterType.parkour)
            {
                return;
            }
            AnyValue anyvalue = other.gameObject.GetComponent<AnyValue>();

            if (anyvalue)
            {
                float damage = anyvalue.mValue;
                QtResult qtresult = new QtResult();
                // -Mathf.Abs makes the value negative whatever sign mValue has: 30 and -30 both
                // become -30.
                qtresult.value = -Mathf.Abs(damage);
                qtresult.source = EnumDamageSource.Skill;
                SetEnemyHp(qtresult);
            }
        }
        else if (other.gameObject.CompareTag("ExplosionBody"))
        {
            if (enemyData.enemyType == MonsterType.parkour)
            {
                return;
            }
            try
            {
                AnyValue anyvalue = other.gameObject.GetComponent<AnyValue>();
                QtResult qtresult = new QtResult();
                // A missing AnyValue throws inside the try and is only logged, so that hit deals
                // nothing.
                qtresult.value = -Mathf.Abs(anyvalue.mValue);
                qtresult.source = EnumDamageSource.Skill;
                SetEnemyHp(qtresult);
            }
            catch (System.Exception e)
            {
                Debug.Log("Error code:" + e.ToString());
            }

        }
        //宠物对boss伤害
        else if (other.gameObject.CompareTag("Bullet_Use_Pet"))
        {
            if (enemyData.enemyType == MonsterType.parkour)
            {
                return;
            }
            // Pet and player bullets carry a damage id in Identity.mid, which SetDamage resolves
            // through bulletDatas.
            string id = other.gameObject.GetComponent<Identity>().mid;
            SetDamage(id);
        }

        else if (other.gameObject.CompareTag("Bullet"))
		{
            //玩家子弹伤害
            SimpleBullet bullet = other.GetComponent<SimpleBullet>();
            bullet.TaskDone(this.hitEffPos);
            if (enemyData.enemyType == MonsterType.parkour)
            {
                return;
            }
            string id = other.gameObject.GetComponent<Identity>().mid;
            SetDamage(id);
            return;
		}
        else if (other.CompareTag("ChongCi"))
        {
            if (enemyData.enemyType == MonsterType.parkour)
            {
                return;
            }
            QtResult qtresult = new QtResult();
            // This contact deals the enemy's full maxHp as damage, e.g. maxHp 500 gives -500.
            qtresult.value = -this.maxHp;
            qtresult.source = EnumDamageSource.Skill;
            SetEnemyHp(qtresult);
        }
        else if (other.CompareTag("CurveLaserNode"))
        {
            // The laser root is found by tag on every hit. It is told of the hit even for parkour
            // enemies, and its own Identity supplies the damage id.
            GameObject defRoot = GameObject.FindWithTag("CurveLaser");
            if (defRoot)
            {
                defRoot.SendMessage("Hit", this, SendMessageOptions.DontRequireReceiver);

                if (enemyData.enemyType == MonsterType.parkour)
                {
                    return;
                }

                string id = defRoot.gameObject.GetComponent<Identity>().mid;
                SetDamage(id);
            }
        }
    }

    /// <summary>
    /// A two-stage veto. EnemyHitHandler listeners can set handler to skip the hit entirely.
    /// Otherwise the damage is computed, EnemyDamageAccountHandler listeners get result, maxHp and
    /// curHp, and setting handler there stops SetEnemyHp.
    /// </summary>
    protected void SetDamage(string id)
    {
        BattleEventArgs Arg = new BattleEventArgs();
        if (BattleMsgCenter.EnemyHitHandler != null)
            BattleMsgCenter.EnemyHitHandler(this.gameObject, Arg);

        if (!Arg.handler)
        {
            QtResult qt = GetDamage(id);
            // A fresh args object, so the handler flag from the first event does not carry into
            // the second.
            Arg = new BattleEventArgs();
            if (BattleMsgCenter.EnemyDamageAccountHandler != null)
            {
                Arg.Arg.Add("result", qt);
                Arg.Arg.Add("maxHp", this.maxHp);
                Arg.Arg.Add("curHp", this.hp);
                //怪物血条需要的数据
                BattleMsgCenter.EnemyDamageAccountHandler(this.gameObject, Arg);
            }
            if (!Arg.handler)
                SetEnemyHp(qt);
        }
    }

    /// <summary>
    /// Same parkour guard as the trigger path, with the damage id taken from the RectLaser.
    /// </summary>
    protected void SetRectLaserDamage(RectLaser rl)
    {
        if (enemyData.enemyType == MonsterType.parkour)
        {
            return;
        }

        SetDamage(rl.GetDamageId());
        

    }

    public void SetLineLaserDamage(string hurt_id)
    {
        if (enemyData.enemyType == MonsterType.parkour)
        {
            return;
        }

        SetDamage(hurt_id);
    }

    //Boss受到技能伤害
    public void SkillDamage(GameObject tg, BattleEventArgs e)
    {
        if (isdead)
        {
            return;
        }
        if (enemyData.enemyType == MonsterType.parkour)
        {
            return;
        }
        if (!lgSwitch)
        {
            return;
        }
        QtResult qt = new QtResult();
        // damage and elementdamage must be boxed floats, or these unboxing casts throw.
        float damage = (float)e.Arg["damage"];
        float elementdamage = 0;
        float freq = 0;
       
        elementdamage = (float)e.Arg["elementdamage"];
        // freq is unboxed as int and then widened to float; unboxing an int straight to float
        // would throw.
        freq = (int)e.Arg["freq"];
        qt.value = -(Mathf.Max(0, damage - enemyData.def + (elementdamage - enemyData.elementDef)) * QtCount.GetRestraintRate(ElementType.none, ElementType.none)) / freq;
        qt.source = EnumDamageSource.Skill;
        SetEnemyHp(qt);
    }
    #region 清除战斗对象，对于怪而言是需要的
    /// <summary>
    /// 清除战斗对象，对于怪而言是需要的
    /// </summary>
    public void Clear()
    {
        this.enemyAttList.Clear();
        this.enemyIconList.Clear();
        ObjectAdapterManager.GetIns().AdapterInstantiate(this.deadEffect, this.dieEffPos.position, Quaternion.identity);
        Invoke("DestroyThisObj", destroytime);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed destruction in Clear.
    /// </summary>
    public void DestroyThisObj()
    {
        GameObject.Destroy(this.gameObject);
    }
    #endregion
}
