/*
 * Counts combos from BattleMsgCenter monster and boss damage events. Thresholds and timings come
 * per level from HitTimesDataList.csv, read through ComboList and ComboData. OnMonsterHit restarts
 * the idle timer and raises comboLevel. From level 1 on, Update grows HitCount and sends
 * ComboChangeHandler updates. CloseAnAccount settles the combo when idle time passes the level's
 * combo_time, or on player damage, stage end, defeat or battle end. Settling records best counts
 * and scores in LevelAccount and resets the counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComboCounter : MonoBehaviour {

	public int MaxScore;

	private float m_LastHitTime;
	private float m_DeltaTime = 0.03f;
	private float m_HitTimer;
	private float m_Maxtime = 0.4f;

	private int MaxCountTimes = 999;


	/// <summary>
	/// The setter passes each new value to GameLogic.NightShadePoison along with _hitCount_g and
	/// _hitCount_t. The getter checks all three with GameLogic.TequilaSunrise and adds
	/// InValidComboScoreRule to cheat_report.type when that returns true. All reads and writes
	/// should therefore go through this property.
	/// </summary>
	public float HitCount
	{
		get{
			if(GameLogic.TequilaSunrise(_hitCount_t,_hitCount_g,ref _hitCount))
			{
				BattleDataClass.awardData.battledata.cheat_report.type.Add(bullet_cheat_rule.InValidComboScoreRule);
			}
			return _hitCount;
		}
		set{
			_hitCount = value;
			GameLogic.NightShadePoison(_hitCount,ref _hitCount_g,ref _hitCount_t);
		}
	}

	private int comboLevel;
	private float score;

	private ComboList comboList;
	private bool comboLevelChange;
	private bool comboShow;


	private int maxCount;
	float _hitCount;
	float _hitCount_g;
	float _hitCount_t;

	private bool beginCount;
	public bool BeginCount
	{
		get{
			return beginCount;
		}
		set{
			beginCount = value;
			if(!beginCount)
			{
				m_LastHitTime = 0;
			}
		}
	}


	// Use this for initialization
	void Start () {
		HitCount=0;
		comboList=new ComboList();


		BattleMsgCenter.MonsterHpChangedHandler+=OnMonsterHit;
		BattleMsgCenter.PlayerHPReduceHandler+=CloseAnAccount;
		BattleMsgCenter.BossHpChangedHandler+=OnMonsterHit;
		BattleMsgCenter.BattleEndHandler+=GameOverAndCloseAnAccount;
		BattleMsgCenter.LevelStageEndHandler+=CloseAnAccount;
		BattleMsgCenter.BattleDefeatHandler+=CloseAnAccount;
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerHPReduceHandler-=CloseAnAccount;
		BattleMsgCenter.MonsterHpChangedHandler-=OnMonsterHit;
		BattleMsgCenter.BossHpChangedHandler-=OnMonsterHit;
		BattleMsgCenter.LevelStageEndHandler-=CloseAnAccount;
		BattleMsgCenter.BattleDefeatHandler-=CloseAnAccount;
		BattleMsgCenter.BattleEndHandler-=GameOverAndCloseAnAccount;
	}
	// Update is called once per frame
	void Update () {

		if(beginCount)
		{
			m_LastHitTime += Time.deltaTime;
			// Going idle past the current level's combo_time ends the combo. This lookup needs a
			// comboDic entry for comboLevel, including level 0.
			if(m_LastHitTime >= comboList.comboDic[comboLevel].combo_time)
			{
				comboLevelChange=true;
				BattleEventArgs e=new BattleEventArgs();
				e.Arg["scorecount"]=(int)score;
				e.Arg["combocount"]=(int)HitCount;
				e.Arg["comboChange"]=comboLevelChange;
				BattleMsgCenter.ComboChangeHandler(null,e);
				comboLevelChange=false;
				CloseAnAccount(null,null);
				beginCount=false;
			}
			if(m_LastHitTime>=3 && BattleMsgCenter.ComboHideHandler != null)
			{
				BattleMsgCenter.ComboHideHandler(null,null);
			}
			// While hits keep coming within 0.4 seconds of each other, HitCount rises by one every
			// 0.03 seconds of frame time, about 33 per second. It rises with time rather than once
			// per hit, and it stops at 999.
			if(m_LastHitTime <= m_Maxtime)
			{		
				m_HitTimer +=Time.deltaTime;
				if(m_HitTimer >= m_DeltaTime)
				{
					if(HitCount< MaxCountTimes)
					{
						HitCount+=1;
					}
					if(comboShow)
					{
						BattleEventArgs e=new BattleEventArgs();
						e.Arg["scorecount"]=(int)score;
						e.Arg["combocount"]=(int)HitCount;
						e.Arg["comboChange"]=comboLevelChange;
						BattleMsgCenter.ComboChangeHandler(null,e);
					}
					m_HitTimer=0;
				}
			}
		}
	}

	void CloseAnAccount(GameObject sender, BattleEventArgs e)
	{	
		// Level 0 means no combo is running, so there is nothing to settle.
		if(comboLevel != 0)
		{
			#region DAMAGE_CONTRAL
				QtResult result = null;
				// An event carrying a QtResult with a value of 0 or more leaves the combo running.
				if(e != null && e.Arg.ContainsKey("result"))
				{
					result = e.Arg["result"] as QtResult;
					if(result != null && result.value >= 0)
						return;
				}
			#endregion
			if(maxCount < HitCount)
				maxCount = (int)HitCount;
			if(LevelAccount.GetIns().maxCombo<maxCount)
			{
				LevelAccount.GetIns().maxCombo=maxCount;
			}
			if(BattleMsgCenter.ComboHideHandler != null)BattleMsgCenter.ComboHideHandler(sender,e);
			// Payout example: a streak count of 50 at score_plus 12.5 gives 50 * 12 = 600, because
			// score_plus is cut to an int first.
			score = (int)HitCount * (int)comboList.comboDic[comboLevel].score_plus;
			if(BattleMsgCenter.ComboDiscontinueHandler != null)
			{
				BattleEventArgs ee=new BattleEventArgs();
				ee.Arg.Add("combo_count",(int)HitCount);
				ee.Arg.Add("combo_score",(int)score);
				BattleMsgCenter.ComboDiscontinueHandler(this.gameObject,ee);
			}
			if((int)score>MaxScore)
			{
				MaxScore=(int)score;
				LevelAccount.GetIns().maxComboScore=MaxScore;
			}
			score=0;
			comboLevel=0;
			comboShow=false;
			beginCount=false;
			HitCount = 0;
		}
	}

	void GameOverAndCloseAnAccount(GameObject sender, BattleEventArgs e)
	{
		CloseAnAccount(sender, e);
		BattleDataClass.awardData.battledata.max_hits = maxCount;
	}

	void OnMonsterHit(GameObject sender, BattleEventArgs e)
	{
		#region Make combo
		m_LastHitTime = 0;
		// Update raises HitCount only once beginCount is on, which happens at level 1, so until
		// then HitCount stays at 1. Level 1 is reached on the first hit only if its hit_times is 1
		// or less.
		if (HitCount==0)HitCount=1;
		// At most one level is gained per hit, and only when the next level exists in comboDic.
		if (comboList.comboDic.ContainsKey(comboLevel+1) && HitCount >= comboList.comboDic[comboLevel+1].hit_times)
		{
			comboLevel++;
			if (comboLevel==1)
			{
				if (!comboShow)
				{
					comboShow=true;
				}
				if (!beginCount)
				{
					beginCount=true;
				}
			}
			else
			{
				comboLevelChange=true;
			}
		}
		#endregion
	}


}

public class ComboList
{
	private Dictionary<string,string> comboDataList;
	private List<string> comboDataTitel;
	public Dictionary<int,ComboData> comboDic=new Dictionary<int,ComboData>();

	public ComboList()
	{
		// The row keyed "id" holds the column titles. Every other key must parse as an int, and
		// two keys that parse to the same id make Add throw.
		comboDataList=DBReader.ReadAllCols("HitTimesDataList.csv");
		comboDataTitel=new List<string>(comboDataList["id"].Split(','));
		comboDataList.Remove("id");
		foreach(KeyValuePair<string,string> pair in comboDataList)
		{
			ComboData cd=new ComboData(int.Parse(pair.Key),comboDataList,comboDataTitel);
			comboDic.Add(int.Parse(pair.Key),cd);
		}
	}
}

public class ComboData
{
	public int id;
	/// <summary>
	/// Doing events require times
	/// </summary>
	public int hit_times;
	public float sp_plus;
	/// <summary>
	/// Single points score
	/// </summary>
	public float score_plus;
	public float combo_time;

	public ComboData(int cid,Dictionary<string,string> dic,List<string> title)
	{
		id=cid;
		Dictionary<string,string> col=new Dictionary<string,string>();
		// Values are matched to titles by position. A row with fewer values than titles throws,
		// and extra values are ignored.
		string[] colData=dic[cid.ToString()].Split(',');
		for(int i=0;i<title.Count;i++)
		{
			col.Add(title[i],colData[i]);
		}
		hit_times=int.Parse(col["hit_times"]);
		sp_plus=float.Parse(col["sp_plus"]);
		score_plus=float.Parse(col["score_plus"]);
		combo_time=float.Parse(col["combo_time"]);
	}
}
