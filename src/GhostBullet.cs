/*
 * A SimpleBullet that picks a random object tagged Monster or Boss, turns toward it, stretches a
 * line renderer from its home pole, and parks a ghost object on the target. After InitBullet, a
 * coroutine sends OnCollisionGhost with this object's Identity id to the target every damageRage
 * seconds. Once a target is chosen it is kept; when it is gone the bullet destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GhostBullet : SimpleBullet
{
    public float damageRage = 0.15f;
    public GameObject ghost;
    public LineRenderer mLRen;

    private List<GameObject> targets;
    private Transform target;
    private Vector3 targetDir;
    private Quaternion rotation;
    private float targetDis;
    private Vector2 mPos;
    private Vector2 targetPos;
    private GameObject ghostGo;
    private bool doing = false;
    private Transform homePoleTr;
    private string hitid;

    #region unity function
    void Awake()
    {
        ghostGo = Instantiate(ghost);
        // The ghost waits far off at (1000,1000,1000) until a target is found.
        ghostGo.transform.position = Vector3.one * 1000;
        transform.parent = BattleSceneStaticRef.instance.Me.transform;
        targets = new List<GameObject>();
    }
    void Start()
    {
        // Start reads Identity, so this object needs that component or Start throws.
        hitid = gameObject.GetComponent<Identity>().mid;
    }
    public override void InitBullet(Gunpole go, float movespeed)
    {
        homePoleTr = go.transform;
        base.InitBullet(go, movespeed);
        // Damage only begins once the bullet has been initialised, since the coroutine starts here
        // rather than in Start.
        StartCoroutine(SendDamage());
    }
    #endregion

    IEnumerator SendDamage()
    {
        while (true)
        {
            if(target)
            target.gameObject.SendMessage("OnCollisionGhost", hitid, SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(damageRage);
        }
    }
    protected override void UpdateProcess()
    {
        if (!doing)
        {
            // The search runs only until a target is set; with no Monster or Boss present, target
            // stays null and the bullet is destroyed below in the same frame.
            targets.AddRange(GameObject.FindGameObjectsWithTag("Monster"));
            targets.AddRange(GameObject.FindGameObjectsWithTag("Boss"));
            if (targets.Count > 0)
            {
                // The int overload of Random.Range excludes the upper bound, so every index from 0
                // to Count-1 can be picked.
                target = targets[UnityEngine.Random.Range(0, targets.Count)].transform;
            }
        }
        mLRen.transform.position = homePoleTr.position;

        if (target)
        {
            targetDir = target.position - transform.position;
            rotation = Quaternion.LookRotation(targetDir, Vector3.up);
            transform.rotation = rotation;
            mPos.x = transform.position.x;
            mPos.y = transform.position.y;
            targetPos.x = target.position.x;
            targetPos.y = target.position.y;
            // Only x and y are compared, so a depth difference does not lengthen the beam.
            targetDis = Vector2.Distance(mPos, targetPos);
            mLRen.SetPosition(1, Vector3.forward * targetDis);
            ghostGo.transform.position = target.position;
            // Once doing is true no new search runs, so the bullet follows this target until it is
            // gone.
            doing = true;
        }
        else
        {
            // A destroyed target compares equal to null through Unity's overloaded check, which
            // ends the bullet.
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        // The ghost is a separate object, so it goes with the bullet however the bullet ends.
        Destroy(ghostGo);
    }
}
