/*
 * Keeps a hit effect on an enemy's buffEffPos for the time passed to Set. It then parks at Restpos
 * and asks the home object to Recycle it, or destroys itself if there is no home. While idle and
 * still active, it destroys itself once life falls below zero, and Set resets life to 3 seconds.
 */
using UnityEngine;

public class PiercingLaserHitEffect : MonoBehaviour {
    public EnemyBase target;
    private Transform tr;
    private float timer;
    private GameObject Homepole;
    private bool _working = false;
    private float life = 3f;
    private Vector3 Restpos = new Vector3(2130f, 2130f, 2130f);
	// Use this for initialization
	void Awake () {
        tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (_working)
        {
            if (timer > 0f && target)
            {
                tr.position = target.buffEffPos.position;
            }
            else
            {
                TaskDone();
            }
            timer -= Time.deltaTime;
            
        }
        else
        {
            life -= Time.deltaTime;
            if (life<0f)
            {
                Destroy(gameObject);
            }
        }
	}

    public void Set(EnemyBase tg,GameObject home,float worktime)
    {
        target = tg;
        Homepole =home;
        timer = worktime;
        life = 3f;
        _working = true;
    }

    private void TaskDone()
    {
        _working = false;
        tr.position = Restpos;
        if (Homepole)
        {
            Homepole.SendMessage("Recycle", gameObject, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
