/*
 * Once alterationTime of scaled time has passed, replaces this bullet a single time with an
 * instance of alterationObject at the same position and rotation. The new object receives the
 * bullet's motion state and mid, and then the original is removed from the tracking lists and
 * destroyed.
 */
using UnityEngine;

public class AlterationComponent : PausableObject
{
	public GameObject alterationObject;
	public float alterationTime = 1f;
	float timer;
	bool alteratioFlag;
	
	void Start () {
		timer = 0f;
		alteratioFlag = false;
	}

	protected override void UpdateProcess()
    {
        UpdateProcess(Time.deltaTime * speedRatio);
    }

    void UpdateProcess(float deltaTIme)
    {
		if(!alteratioFlag){
		timer += deltaTIme;
			if(timer >= alterationTime){
				alteratioFlag = true;
				GameObject obj = Instantiate(alterationObject,
			                                        transform.position,
			                                        transform.rotation) as GameObject;
				BattleStatic.BulletList.Add(obj);
				BulletComponent parentBullet = gameObject.GetComponent<BulletComponent>();
				Identity idty = parentBullet.GetComponent<Identity>();
				if(parentBullet){
					BulletComponent cComponent = obj.AddComponent<BulletComponent>();
					
					Identity cIdentity = NGUITools.AddMissingComponent<Identity>(obj);
					if(idty){
						cIdentity.mid = idty.mid;				
					}		
					cComponent.CopyFrom(parentBullet);
				}
				// Drops the original from its owner's cached list; CopyFrom has already added the
				// replacement there.
				if(parentBullet.mEnemyBase){
					parentBullet.mEnemyBase.mCacheBulletsList.Remove(gameObject);
				}
				BattleStatic.BulletList.Remove(gameObject);
				Destroy(gameObject);
			}
		}	
    }
}
