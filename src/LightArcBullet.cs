/*
 * Draws a lightning arc from the gun to one randomly picked enemy and applies its damage when the
 * bullet is destroyed. InitBullet picks the target, and UpdateProcess keeps the LineRenderer's two
 * ends on the gun and the target until the lifetime runs out or the target is gone. OnDestroy then
 * sends SetLineLaserDamage with the bullet's Identity id and removes the hit effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightArcBullet : SimpleBullet
{
    public LineRenderer Arc;
    public GameObject[] Effect;

    private EnemyBase target;
    private Transform targettr;
    private GameObject heobj;
    private bool _working = false;
    private string mid = string.Empty;

    // Use this for initialization
    void Start()
    {
    }

    public override void InitBullet(Gunpole go, float movespeed)
    {
        // A speed of 0 keeps the bullet itself still, since the arc carries the hit.
        base.InitBullet(go, 0f);
        //find target enemies with buffer controller ,can be attacked
        List<GameObject> EnemyList = new List<GameObject>();
        EnemyList.AddRange(GameObject.FindGameObjectsWithTag("Monster"));
        EnemyList.AddRange(GameObject.FindGameObjectsWithTag("Boss"));
        EnemyBase foo = null;
        List<EnemyBase> CanbeAttackList = new List<EnemyBase>();
        for (int i = 0; i < EnemyList.Count; i++)
        {
            foo = EnemyList[i].GetComponent<EnemyBase>();
            // Only objects tagged Monster or Boss that have an EnemyBase with lgSwitch on can be
            // targeted.
            if (foo == null || !foo.lgSwitch)
            {
                continue;
            }
            CanbeAttackList.Add(foo);
        }
        if (CanbeAttackList.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, so every index from 0 to Count-1
            // can be picked.
            target = CanbeAttackList[UnityEngine.Random.Range(0, CanbeAttackList.Count)];
            targettr = target.transform;
            _working = true;
            if (hitEffect)
            {
                heobj = GameObject.Instantiate(hitEffect) as GameObject;
                heobj.transform.parent = target.buffEffPos;
                heobj.transform.localPosition = Vector3.zero;
            }
        }
        else//no enemy fina , destroy self
        {
            Destroy(gameObject);
        }
    }

    protected override void UpdateProcess()
    {
        lifetime -= Time.deltaTime;
        if (lifetime <= 0f)
        {
            // Destroy takes effect at the end of the frame, so the arc below is still updated on
            // this frame.
            Destroy(gameObject);
        }
        if (!_working)
        {
            return;
        }
        if (!target)
        {
            Destroy(gameObject);
            return;
        }

        Arc.SetPosition(0, HomePole.transform.position);
        Arc.SetPosition(1, targettr.position);
    }

    void OnDestroy()
    {
        if (target)
        {
            mid = GetComponent<Identity>().mid;
            target.SendMessage("SetLineLaserDamage", mid, SendMessageOptions.DontRequireReceiver);
        }
        if (heobj)
        {
            Destroy(heobj);
        }
    }
}
