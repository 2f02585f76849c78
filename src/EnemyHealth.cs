/*
 * Holds a plain float hp. When a collider tagged Bullet enters its trigger, it raises
 * EnemyHitHandler with this GameObject and the stored args field.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
	private float _hp;
	
	public float hp
	{
		get
		{
			return _hp;
		}
		
		set
		{
			_hp = value;
		}
	}
	
	
	private BattleEventArgs e;
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Bullet")
		{
            if (BattleMsgCenter.EnemyHitHandler != null) BattleMsgCenter.EnemyHitHandler(this.gameObject, e);
		}
	}
}
