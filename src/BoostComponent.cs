/*
 * Once boostTime of scaled time has passed, sets the attached bullet's speed and acceleration to
 * boostSpeed and boostacceleration; boostFlag keeps this to a single change.
 */
using UnityEngine;

public class BoostComponent : PausableObject
{
	public float boostTime = 0.9f;	
	public float boostSpeed = 3f;
	public float boostacceleration = 2f;
	
	float timer;
	bool boostFlag;

	void Start () {
		timer = 0f;
		boostFlag = false;
	}
	
	protected override void UpdateProcess()
    {
        UpdateProcess(Time.deltaTime * speedRatio);
    }

    void UpdateProcess(float deltaTIme)
    {
		if(!boostFlag){
		timer += deltaTIme;
			if(timer >= boostTime){
				boostFlag = true;
				BulletComponent bullet = gameObject.GetComponent<BulletComponent>();
				if(bullet){
					bullet.SetSpeed(boostSpeed,boostacceleration);
				}
			}
		}	
    }
}
