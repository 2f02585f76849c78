/*
 * Runs a damage zone spawned as a skill flash. Start positions it with SetPosition, shows the
 * appear effect and runs SetAppear, which switches to the ongoing effect and, 1.3 seconds after
 * Start, begins the FreqDone loop that drives the circle collider. OnTriggerEnter2D damages
 * monsters and bosses touching the collider. Init, sent by Skill_AnNengLiang through SendMessage,
 * supplies the lifetime, interval and damage, and schedules OnFinished. OnFinished plays the
 * disappear sequence, which stops the loop and disables the collider, and destroys the object 1.8
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillHelper_AnNengLiang : MonoBehaviour {

    public GameObject appearEffect; // 出现的特效
    public GameObject ingEffect; // 持续的特效
    public GameObject disappearEffect; // 消失的特效
    public GameObject hitEffect; // 产生攻击的特效
    public float appearDelayTime; // 出现的延迟时间
    public float disappearDelayTime; // 消失特效播放的延迟时间
    /// <summary>
    /// Damage per hit. It stays 0 until Init supplies it.
    /// </summary>
    private float damage;
    public float freq = 1.0f;

    private Transform _tr;
    private CircleCollider2D _CirCollider2D;

    private Coroutine _Coroutine;
    // Use this for initialization
    void Awake () {
        _tr = transform;
	}

    void Start () {
        SetPosition();
        if (_CirCollider2D == null) {
            _CirCollider2D = gameObject.GetComponent<CircleCollider2D>();
        }
        if (appearEffect) {
            appearEffect.SetActive(true);            
        }
        StartCoroutine(SetAppear());
	}

    /// <summary>
    /// Detaches from the parent so the zone stays in world space. It picks the monster with the
    /// highest hp and skips parkour monsters, including monsters[0]. With no monsters, or only
    /// parkour ones, it sits at y 30 above the player.
    /// </summary>
    void SetPosition() {
        if (_tr.parent) {
            _tr.parent = null;
        }
        Vector3 meV3 = BattleSceneStaticRef.instance.Me.transform.position;
        if (BattleStatic.monsters.Count == 0) {
            _tr.position = new Vector3(meV3.x, 30f, 0);
            return;
        }
        EnemyBase targetObj = null;
        for (int i = 0, m = BattleStatic.monsters.Count; i < m; i++) {
            if (BattleStatic.monsters[i].enemyData.enemyType == MonsterType.parkour) continue;
            if (targetObj == null || BattleStatic.monsters[i].hp > targetObj.hp) {
                targetObj = BattleStatic.monsters[i];
            }
        }
        if (targetObj) {
            _tr.position = targetObj.gameObject.transform.position;
        } else {
            _tr.position = new Vector3(meV3.x, 30f, 0);
        }
    }

    /// <summary>
    /// Used only inside Init. Without an Init message, OnFinished is never scheduled and the zone
    /// is not removed.
    /// </summary>
    private float destroytime=2.0f;
    /// <summary>
    /// v3 packs (lifetime, interval, damage per hit). For example, (10, 2, 60) ends the zone after
    /// 10 seconds and deals 60 per contact.
    /// </summary>
    void Init(Vector3 v3)
    {
        destroytime = v3.x;
        freq = v3.y;
        damage = v3.z;
        Invoke("OnFinished", destroytime);
    }

    IEnumerator SetAppear() {
        yield return new WaitForSeconds(appearDelayTime);
        if (ingEffect) {
            ingEffect.SetActive(true);
        }
        // This makes the ongoing phase begin 1.3 seconds after Start in total, for any
        // appearDelayTime up to 1.3.
        yield return new WaitForSeconds(1.3f - appearDelayTime);

        if (appearEffect) {
            appearEffect.SetActive(false);
        }
        _Coroutine = StartCoroutine(FreqDone());
    }

    IEnumerator SetDisappear() {
        if (disappearEffect) {
            disappearEffect.SetActive(true);
        }
        yield return new WaitForSeconds(disappearDelayTime);
        
        if (ingEffect) {
            ingEffect.SetActive(false);
        }
        // _Coroutine stays null until SetAppear reaches its last step.
        if (_Coroutine != null) {
            StopCoroutine(_Coroutine);
        }
        if (_CirCollider2D) {
            _CirCollider2D.enabled = false;
        }
    }

    void OnFinished() {
        StartCoroutine(SetDisappear());
        Destroy(gameObject, 1.8f);
    }

    /// <summary>
    /// The collider is turned on, held for freq seconds, then turned off. The loop turns it
    /// straight back on in the same step.
    /// </summary>
    IEnumerator FreqDone() {
        while (true) {
            if (_CirCollider2D) {
                _CirCollider2D.enabled = true;
            }
            yield return new WaitForSeconds(freq);

            if (_CirCollider2D) {
                _CirCollider2D.enabled = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Monster") || other.CompareTag("Boss")) {
            QtResult result = new QtResult();
            result.source = EnumDamageSource.Skill;
            // The value is always negative, whatever sign damage has.
            result.value = -Mathf.Abs(damage);
            EnemyBase monsterBase = other.GetComponent<EnemyBase>();
            // Parkour monsters take no damage, though the hit effect below is still spawned on
            // them.
            if (monsterBase && monsterBase.enemyData.enemyType != MonsterType.parkour) {
                monsterBase.SetEnemyHp(result);
            }
            if (hitEffect && monsterBase) {
                GameObject eObj = (GameObject)Instantiate(hitEffect);
                // The hit effect is placed only on colliders that carry an EnemyBase.
                eObj.transform.position = monsterBase.buffEffPos.position;
                eObj.transform.localScale = Vector3.one;
            }
        }
    }
}
