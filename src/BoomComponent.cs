/*
 * A FlameComponent that also stops any BulletComponent on the same object from moving.
 */
using UnityEngine;

public class BoomComponent : FlameComponent
{
		void Start ()
		{
			base.Start();
			BulletComponent bulletcpn = gameObject.GetComponent<BulletComponent>();
			if(bulletcpn){
				bulletcpn.SetBulletActive(false);
			}
		}
}
