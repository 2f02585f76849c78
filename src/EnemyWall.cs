/*
 * A hit surface with no health: bullets entering its trigger are finished through TaskDone at the
 * wall's hit effect position.
 */
using UnityEngine;

public class EnemyWall : MonoBehaviour
{
	public Transform hitEffPos;
	
	private void OnTriggerEnter2D(Collider2D other)
	{
		//玩家子弹伤害
		if (other.gameObject.tag == "Bullet")
		{
            SimpleBullet bullet = other.GetComponent<SimpleBullet>();
            bullet.TaskDone(this.hitEffPos);
        }
	}
}
