/*
 * Switches the player to another dragon. A UI button event passes CheckSwitchDragon and calls
 * OnPlayerSwitchDragon, which makes the player invulnerable, stops firing, pauses control, clears
 * skills and flies the current dragon 55 units up if it is alive. OnStartSwitchDragon then swaps
 * the actor data, starts or blocks the cooldown and reloads the model. PlayerReadyHandler calls
 * OnSwitchDragonFinished, which restores control. The cooldown length comes from baseConfig
 * "switch_dragon_cd".
 */
using UnityEngine;
using System.Collections;

public class PlayerSwitchDragon : MonoBehaviour
{
	PlayerManager _playerManager;
	Coroutine _switchDragonCD;
	Transform _tran;
    float _switch_dragon_need_time;
	float _switch_dragon_need_time_g;
	float _switch_dragon_need_time_t;
	float _timer;


	float  switch_dragon_need_time {
		get { 
			// When GameLogic.TequilaSunrise returns true for the two companion fields, type 14 is
			// added to the battle's cheat_report list.
			if(GameLogic.TequilaSunrise(_switch_dragon_need_time_t,_switch_dragon_need_time_g,ref _switch_dragon_need_time)) {
				BattleDataClass.awardData.battledata.cheat_report.type.Add(14);
			}
			return _switch_dragon_need_time;
		}
		set { 
			_switch_dragon_need_time = value;
			// Each assignment also refreshes the two companion fields through
			// GameLogic.NightShadePoison.
			GameLogic.NightShadePoison(_switch_dragon_need_time,ref _switch_dragon_need_time_g,ref _switch_dragon_need_time_t);
		}
	}

	float  timer {
		// Integer division strips the random hundreds added by the setter: storing 7.3 with a roll
		// of 37 gives 3707.3, and reading gives 3707.3 - 3700 = 7.3.
		get { return _timer - (int)_timer / 100 * 100; }
		set {
			value = (value < 0) ? 0 : value;
			_timer = value + Random.Range (0, 99) * 100;
		}
	}

	/// <summary>
	/// Makes the first PlayerReadyHandler event do nothing; only later events restore state after a
	/// switch.
	/// </summary>
	bool _dirty = true;

	void Awake ()
	{	
		_tran = transform;
		switch_dragon_need_time = 0;
		switch_dragon_need_time = float.Parse(GameData.baseConfig ["switch_dragon_cd"]);
	}

	void Start ()
	{
		_playerManager = PlayerManager.instance;
		BattleMsgCenter.PlayerReadyHandler += OnSwitchDragonFinished;

		BattleMsgCenter.ClickSwitchDragonButtonHandler += ListenSwitchDragonMsg;
	}

	void OnDestroy ()
	{
		BattleMsgCenter.PlayerReadyHandler -= OnSwitchDragonFinished;
		BattleMsgCenter.ClickSwitchDragonButtonHandler -= ListenSwitchDragonMsg;
	}

	//call by UI button
	public void OnPlayerSwitchDragon ()
	{
		BattleDataClass.playerData.useHLTimes += 1;
		_playerManager.isSwitchingDragon = true;
        // isInvic above 0 makes Player2DColliderDetector ignore hits for the whole switch.
        _playerManager.isInvic = 1;
		_playerManager.collier2d.enabled = false;
		_playerManager.StopFireByPriority(PlayerManager.FirePriority.dragon_switching);
		//Dragon won't be destroyed until I make it fly away.
		BattleEventArgs g = new BattleEventArgs ();
		g.Arg.Add ("value", false);
		BattleMsgCenter.ControlPauseOrResumeHandler (gameObject, g);
		BattleEventArgs d = new BattleEventArgs ();
		d.Arg.Add ("value", false);
		BattleMsgCenter.CloseAndOpenUIButtonHandler (gameObject, d);
		//self destroy bz
		if (_playerManager.bzGameObject) {
			Destroy( _playerManager.bzGameObject);
		}
		//bz clear
		DragonSkillManager.instance.ClearAllSkill (true);
		//cancle one of skill & fly animation still have some distance.
		if (BattleMsgCenter.ClearSkillHandler != null) {
			BattleMsgCenter.ClearSkillHandler (gameObject, null);
		} 

		if (_playerManager.CheckCurrentAlive ()) {
			// The fly-out tween follows Time.timeScale, and OnStartSwitchDragon runs when it
			// finishes; with no live current dragon the swap happens at once.
			TweenPosition tp = TweenPosition.Begin (gameObject, 0.5f, new Vector3 (_tran.position.x, _tran.position.y + 55, 0));
			tp.ignoreTimeScale = false;
			tp.SetOnFinished (new EventDelegate (OnStartSwitchDragon));
		} else {
			OnStartSwitchDragon ();
		}
	}

	void DragonInfoSwitch ()
	{
		_tran.position = Vector3.zero;
		_playerManager.assembleMe.UninstallResources ();
		BattleDataClass.playerData.ChanageCurrentActorData ();
		_playerManager.currentDragonID = BattleDataClass.playerData.actorData.dragonID;
	}
	
	public void OnStartSwitchDragon ()
	{
		DragonInfoSwitch ();
		if (BattleMsgCenter.StartSwitchDragonHandler != null) {
			BattleMsgCenter.StartSwitchDragonHandler (gameObject, null);
		}
		// When not all dragons are alive, the cooldown display is frozen at full (now equals max)
		// and no countdown runs.
		if (!_playerManager.CheckAllAlive ()) {
			if (_switchDragonCD != null) {
				StopCoroutine (_switchDragonCD);
			}
			if (BattleMsgCenter.SwitchDragonCDHandler != null) {
				BattleEventArgs ea = new BattleEventArgs ();
				ea.Arg ["now_time"] = switch_dragon_need_time;
				ea.Arg ["max_time"] = switch_dragon_need_time;
				BattleMsgCenter.SwitchDragonCDHandler (gameObject, ea);
			}
		} else {
			_switchDragonCD = StartCoroutine (SwitchDragonCD ());
		}

		_playerManager.assembleMe.ReloadMe ();
	}

	IEnumerator SwitchDragonCD ()
	{
        timer = switch_dragon_need_time;
		while (timer > 0) {
			yield return null;
			timer -= Time.deltaTime;

			if (BattleMsgCenter.SwitchDragonCDHandler != null) {
				BattleEventArgs e = new BattleEventArgs ();
				e.Arg ["now_time"] = timer;
				e.Arg ["max_time"] = switch_dragon_need_time;
				BattleMsgCenter.SwitchDragonCDHandler (gameObject, e);
			}
		}
	}

	/// <summary>
	/// Undoes every lock set in OnPlayerSwitchDragon and sets isInvic to -1, which ends the
	/// invulnerability check.
	/// </summary>
	void OnSwitchDragonFinished (GameObject tg, BattleEventArgs e)
	{
		if (_dirty) {
			_dirty = false;
			return;
		}
		_playerManager.InitBaseData ();
		BattleEventArgs ea = null;
		_playerManager.isSwitchingDragon = false;
		_playerManager.StartFireByPriority(PlayerManager.FirePriority.dragon_switching);
		ea = new BattleEventArgs ();
		ea.Arg.Add ("value", true);
		BattleMsgCenter.CloseAndOpenUIButtonHandler (gameObject, ea);
		ea = new BattleEventArgs ();
		ea.Arg.Add ("value", true);
		BattleMsgCenter.ControlPauseOrResumeHandler (gameObject, ea);
		_playerManager.isInvic = -1;
		_playerManager.collier2d.enabled = true;
		
		ItemDataClass itemData = new ItemDataClass (440003);
        if (BattleMsgCenter.OnPlayerAddBuffHandler != null)
        {
			BattleEventArgs ea1 = new BattleEventArgs ();
			if (itemData.Skill == null) return;
			ea1.Arg.Add ("skill", itemData.Skill);
            
            // The skill's first buff id is overwritten after it is placed in the event args and
            // before listeners run.
            itemData.Skill.buff_ids[0] = "92001005";
			BattleMsgCenter.OnPlayerAddBuffHandler (gameObject, ea1);
		}
	}

	void ListenSwitchDragonMsg (GameObject sender, BattleEventArgs e)
	{
		if (_playerManager.CheckSwitchDragon ()) {
			OnPlayerSwitchDragon ();
		}
	}
}
