/*
 * Works out and applies damage when the player's 2D trigger touches enemy objects.
 * OnTriggerEnter2D sorts the other collider by tag. Lasers, bullets and externally passed objects
 * get their damage from QueryQtCount. Monster or boss contact and missiles build a QtResult by
 * hand. Every route ends in SetDamage, which lets battle-event listeners cancel or rewrite the hit
 * before the player's HP changes. A hit that gets through disables the player's collider for 0.8
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Player2DColliderDetector : MonoBehaviour
{
	PlayerManager _pm;
	// Use this for initialization
	void Start ()
	{
		if (_pm == null)
			_pm = GetComponent<PlayerManager> ();
	}
	
	/// <summary>
	/// Looks up the bullet data under enemyid and has QtCount compute the hit. A missing or bad id
	/// is logged and yields a fresh default QtResult instead of throwing.
	/// </summary>
	QtResult QueryQtCount (string enemyid, GameObject from)
	{
		QtResult v;
		try {
			v = QtCount.CalEnemyDamage (BattleDataClass.bulletDatas [enemyid], from);
		} catch (System.Exception) {
			Debuger.LogError ("get id error:" + enemyid);
			v = new QtResult ();
		}
		return v;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Probe objects tagged PlayerCheck are destroyed before the alive and invincibility
		// checks, so they are cleared even while the player is dead or invincible.
		if (other.gameObject.tag == "PlayerCheck") {
			Debug.Log ("------角色检验正常-----");
			Destroy (other.gameObject);
			return;
		}
		if (!_pm.IsAnyAlive ()) { 
			return;
		}
		if (_pm.isInvic > 0f)
			return;

		if (other.gameObject.CompareTag ("EnemyLaser")) { 
			string enemyId = other.gameObject.GetComponent<Identity> ().mid;
			QtResult result = QueryQtCount (enemyId, other.gameObject);
			// The text after the first 'a' becomes the damage id, so "12a34" passes "34"; an id
			// without 'a' passes null.
			if (enemyId.Contains ("a"))
				SetDamage (result, enemyId.Split ('a') [1]);
			else
				SetDamage (result, null);
		} else if (other.gameObject.CompareTag ("Monster_Bullet")) {
			other.gameObject.SendMessage ("ClearBullet", SendMessageOptions.DontRequireReceiver);
			// Destroy only takes effect at the end of the frame, so the Identity below can still
			// be read.
			Destroy (other.gameObject);
			string enemyId = other.gameObject.GetComponent<Identity> ().mid;
			QtResult result = QueryQtCount (enemyId, other.gameObject);
			if (enemyId.Contains ("a"))
				SetDamage (result, enemyId.Split ('a') [1]);
			else
				SetDamage (result, null);
		} else if (other.CompareTag ("Monster") || other.CompareTag ("Boss")) {
			try {
				EnemyDataClass data = other.GetComponent<EnemyBase> ().enemyData;
				QtResult hurtResult = new QtResult ();
				// Contact damage is negative: with atk 10, kick_hurt 2 and mth 1.5 the value is
				// -30.
				hurtResult.value = -(data.atk * data.kick_hurt * QtCount.mth);
				hurtResult.dmgTg = other.gameObject;
				SetDamage (hurtResult, null);
			} catch (System.Exception ex) {
				Debuger.LogError ("Boss伤害Error:" + ex.ToString ());
			}
		} else if (other.CompareTag ("Missile")) {
			// A sprinting player ignores missiles entirely.
			if (_pm.isSprinting)
				return;
			BattleEventArgs ea = new BattleEventArgs ();
			if (BattleMsgCenter.MissileHitHandler != null)
				BattleMsgCenter.MissileHitHandler (null, ea);
			// A MissileHitHandler listener can set ea.handler to absorb the missile; otherwise the
			// damage is one more than playerData.hp.
			if (!ea.handler) {
				QtResult hurtResult = new QtResult ();
				hurtResult.source = EnumDamageSource.Missile;
                hurtResult.value = -(1f + BattleDataClass.playerData.hp);
				SetDamage (hurtResult, null);
			}
			
		}
	}

	//供其它物体静态调用
	void CustomOnTrigger2D (GameObject other)
	{
		// Same path as the laser branch, but with no tag check, so any object carrying an Identity
		// is treated as a damaging bullet.
		if (_pm.isInvic > 0f)
			return;
		
		if (!_pm.IsAnyAlive ()) { 
			return; 
		}
        QtResult qlt;
		
		string enemyId = other.gameObject.GetComponent<Identity> ().mid;
		
		qlt = QueryQtCount (enemyId, other);
		
		if (enemyId.Contains ("a"))
			SetDamage (qlt, enemyId.Split ('a') [1]);
		else
			SetDamage (qlt, null);
	}

	/// <summary>
	/// Returns whatever SetPlayerHp returns. It returns false when a listener vetoes the hit, when
	/// the value is zero, or when applying the HP throws.
	/// </summary>
	public bool SetDamage (QtResult qlt, string did)
	{
		// Missile damage skips both hit events and the collider cooldown.
		if (qlt.source == EnumDamageSource.Missile) {
			return BattleDataClass.playerData.SetPlayerHp (gameObject, qlt, did);
		} else {
			BattleEventArgs ea = new BattleEventArgs ();
			if (BattleMsgCenter.PlayerHitHandler != null)
				BattleMsgCenter.PlayerHitHandler (gameObject, ea);
			// A PlayerHitHandler listener cancels the hit by setting ea.handler; only
			// Normal-source hits that get past it are counted in behits.
			if (!ea.handler) {
				if (qlt.source == EnumDamageSource.Normal) {
					BattleDataChecker.checker.dfc.behits += 1;
				}
				if (qlt.value == 0) {
					Debuger.Log ("怪物没有破防！！！！");
					return false;
				}
				// PlayerDamageHandler listeners may replace "result", so the HP change reads it
				// back from ea.Arg rather than using qlt.
				ea.Arg.Add ("result", qlt);
				if (BattleMsgCenter.PlayerDamageHandler != null)
					BattleMsgCenter.PlayerDamageHandler (gameObject, ea);
				if (!ea.handler) {
					try {
						IgnoreBeHit ();
						return BattleDataClass.playerData.SetPlayerHp (gameObject, ea.Arg ["result"] as QtResult, did);
					} catch (System.Exception ex) {
						Debug.LogError ("Err Code:" + ex.ToString ());
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// A dead player gets no collider cooldown.
	/// </summary>
	void IgnoreBeHit ()
	{
		if (_pm.isDead) { 
			return;
		}
		StartCoroutine (SetInviWhenHurt ());
	}

    System.Collections.IEnumerator SetInviWhenHurt()
    {
		// While collier2d is off, no further OnTriggerEnter2D hits reach this component.
		_pm.collier2d.enabled = false;
		yield return new WaitForSeconds (0.8f);
		_pm.collier2d.enabled = true;
	}
}
