/*
 * When the base logic reaches ATTACK, this boss switches to PROTECTED and silences activeGunners.
 * Once every guards entry is destroyed, it fires them in ATTACK2. Its destruction calls
 * Game2D.StageClear.
 */
using UnityEngine;

public class BossObject :  EnemyObject {

	public GameObject[] guards;
	public Gunner[] activeGunners;

	// Use this for initialization
	protected override void Start () {
		base.Start ();
	}
	
	protected override void UpdateProcess () {

		base.UpdateProcess ();

		if(state == STATE.ATTACK)
		{
			state = STATE.PROTECTED;
			foreach(Gunner g in activeGunners)
			{
				g.SetFire(false);
			}
		}
		
		if(state == STATE.PROTECTED)
		{
			bool activeGuard = false;
			foreach(GameObject g in guards)
			{
				if(g != null)
				{
					activeGuard = true;
					break;
				}
			}

			if(!activeGuard)
			{
				state = STATE.ATTACK2;
				foreach(Gunner g in activeGunners)
				{
					g.SetFire(true);
				}
			}
		}
	}

	void OnDestroy()
	{
		Game2D.StageClear ();
	}
}
