/*
 * A damaging beam that switches its child colliders on and off every HitRate seconds, so enemies
 * in it are hit in pulses. It also passes its horizontal movement to each animator as "Dir". Hits
 * draw from a pool of PoolSize hit effects, and an enemy can hold only one effect, tracked in
 * TargetList until Recycle returns it. Disabling the beam destroys the pool and clears the
 * targets; enabling it fills the pool again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CurveLaser : MonoBehaviour {
    public float HitRate = 0.1f;
    public int PoolSize = 5;
    private bool _working = true;
    public Animator[] anis;
    private Transform _t;
    private Vector3 _lastpos;
    private float dif;
    private Collider2D[] cos;
    private float timer = 0f;
    private Queue<GameObject> pool = new Queue<GameObject>();
    public GameObject HitEffect;
    private Vector3 Restpos = new Vector3(2130f, 2130f, 2130f);
    private List<EnemyBase> TargetList = new List<EnemyBase>();
    private string dmgId = string.Empty;

    public string GetDamageId() {
        // The Identity id is read on the first call and cached for later calls.
        if (string.IsNullOrEmpty(dmgId)) {
            dmgId = GetComponent<Identity>().mid;
        }
        return dmgId;
    }

    void Awake() {
        _t = transform;
        cos = GetComponentsInChildren<Collider2D>();
        timer = HitRate;
        InitPool();
    }

    void Start() {
        _lastpos = _t.position;
    }

    void InitPool() {
        if (!HitEffect) {
            return;
        }
        GameObject go;
        // Starting from pool.Count tops the pool up to PoolSize rather than adding more, so Awake
        // and the following OnEnable together create only PoolSize objects.
        for (int i = pool.Count; i < PoolSize; i++) {
            go = GameObject.Instantiate(HitEffect) as GameObject;
            pool.Enqueue(go);
            go.transform.position = Restpos;
            go.SetActive(false);
        }
    }

    public void Recycle(GameObject p) {
        // Removing the effect's target lets that enemy be hit again by a later Hit.
        TargetList.Remove(p.GetComponent<PiercingLaserHitEffect>().target);
        pool.Enqueue(p);
        p.SetActive(false);
    }

    public void Hit(EnemyBase target) {
        if (!target) {
            return;
        }
        if (TargetList.Contains(target)) {
            return;
        }
        // When every pooled effect is in use, the hit is dropped rather than queued.
        if (pool.Count > 0) {
            GameObject go = pool.Dequeue();
            go.SetActive(true);
            go.GetComponent<PiercingLaserHitEffect>().Set(target, gameObject, HitRate * 2f);
            TargetList.Add(target);
        }
    }

    void Update() {
        // Dir is this frame's x movement, so its sign shows whether the beam moved left or right.
        dif = _t.position.x - _lastpos.x;
        foreach (Animator item in anis) {
            item.SetFloat("Dir", dif);
        }
        _lastpos = _t.position;

        // With HitRate 0.1 the colliders stay on for 0.1 s and off for 0.1 s; _working starts
        // true, so the first switch turns them off.
        if (timer <= 0) {
            _working = !_working;
            foreach (Collider2D c2d in cos) {
                c2d.enabled = _working;
            }
            timer = HitRate;
        }
        timer -= Time.deltaTime;
    }

    void OnEnable() {
        InitPool();
    }

    void OnDisable() {
        foreach (var item in pool) {
            Destroy(item);
        }
        pool.Clear();
        TargetList.Clear();
    }
}
