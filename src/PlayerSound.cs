/*
 * Plays the character's sound prefabs. Slot 0 plays 0.2 seconds after Start, and the skill, death
 * and assistance events play slots 1, 3 and 2. The events are hooked in Awake and unhooked in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class PlayerSound : MonoBehaviour
{
	Ref_Character _rc;

	IEnumerator Start ()
	{
		// _rc is read before the delay, so the event handlers can use it from the first frame
		// after Start begins.
		_rc = PlayerManager.instance.assembleMe.c;
		yield return new WaitForSeconds (0.2f);
		if (_rc.soundObjs [0]) {
			Instantiate (_rc.soundObjs [0]);
		}
	}

	void Awake ()
	{
		BattleMsgCenter.DragonSkillHandler += OnReleaseSkill;
		BattleMsgCenter.PlayerDidDeadHandler += OnCharacterDead;
		BattleMsgCenter.DragonInterveneHandler += OnFriendAssistance;
	}

	void OnDestroy ()
	{
		BattleMsgCenter.DragonSkillHandler -= OnReleaseSkill;
		BattleMsgCenter.PlayerDidDeadHandler -= OnCharacterDead;
		BattleMsgCenter.DragonInterveneHandler -= OnFriendAssistance;
	}

	void OnReleaseSkill (GameObject sender, BattleEventArgs e)
	{
		if (_rc.soundObjs [1]) {
			Instantiate (_rc.soundObjs [1]);
		}
	}

	void OnCharacterDead (GameObject sender, BattleEventArgs e)
	{
		if (_rc.soundObjs [3]) {
			Instantiate (_rc.soundObjs [3]);
		}
	}

	void OnFriendAssistance (GameObject sender, BattleEventArgs e)
	{
		if (_rc.soundObjs [2]) {
			Instantiate (_rc.soundObjs [2]);
		}
	}
}
