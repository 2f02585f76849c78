/*
 * Plays one boss skill as a timed script of animator triggers, spawned effects and barrages, then
 * destroys its own object. With ActCycle below 1 it runs two phases once. Otherwise it runs the
 * two phases and then repeats phase 1 ActCycle times, sending OnPrepare and OnCast messages that
 * helper components on the same object can answer. Every spawned object is tracked in objs, so
 * destroying the skill early or late also removes its effects and barrages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SkillPhase
{
    /// <summary>
    /// Seconds the phase lasts before its effect is destroyed.
    /// </summary>
    public float PhaseTime;
    /// <summary>
    /// Index into Boss.EffectPos for the effect, and for the barrage when LocalBarrage is set.
    /// </summary>
    public int EffectPosIndex;
    public GameObject Effect;
    public GameObject Barrage;
    /// <summary>
    /// Parents the barrage to the effect point instead of the boss root.
    /// </summary>
    public bool LocalBarrage;
}

public class BossSkillEx : MonoBehaviour
{
    public string SkillName;
    public Ref_Boss Boss;
    /// <summary>
    /// Filled from Boss.cacheAnimator in Start, so Boss has to be set before then.
    /// </summary>
    [HideInInspector]
    public List<Animator> Ani;
    public int ActCycle;
    public float ActCycleDelay;
    public SkillPhase[] Phases;
    /// <summary>
    /// True while a coroutine is mid-skill; OnDestroy sends Cancel to the animators only then.
    /// </summary>
    bool _doing = false;
    GameObject go;
    GameObject barrage = null;
    /// <summary>
    /// Every effect and barrage spawned, kept so OnDestroy can remove the ones the coroutines never
    /// destroyed.
    /// </summary>
    List<GameObject> objs = new List<GameObject>();


    void Start()
    {

        Ani = Boss.cacheAnimator;
        if (ActCycle < 1)
        {
            StartCoroutine(OnSkill());
        }
        else
        {
            StartCoroutine(OnAct());
        }
    }

    /// <summary>
    /// Expects at least two Phases. With PhaseTime 1 and 2, the skill lasts 3 seconds plus four
    /// single-frame waits, and SkillName is triggered three times: at each phase start and at the
    /// end.
    /// </summary>
    IEnumerator OnSkill()
    {
        _doing = true;
        int _phase = 0;
        go = null;
        barrage = null;
        yield return null;
        while (_phase < 2)
        {
            yield return null;
            foreach (Animator a in Ani)
            {
                a.SetTrigger(SkillName);
            }

            if (Phases[_phase].Barrage != null)
            {

                barrage = UnityEngine.Object.Instantiate(Phases[_phase].Barrage) as GameObject;
                objs.Add(barrage);
                if (Phases[_phase].LocalBarrage)
                {
                    barrage.transform.parent = Boss.EffectPos[Phases[_phase].EffectPosIndex];
                }
                else
                {
                    barrage.transform.parent = Boss.transform;
                }
                barrage.transform.localPosition = Vector3.zero;
                barrage.transform.localRotation = Quaternion.identity;
                //如果存在弹幕，弹幕可能需要使用到Boss类，所以设置一下弹幕拥有者
                if (barrage)
                {
                    barrage.BroadcastMessage("SetOwner", Boss.gameObject.GetComponent<Boss>(), SendMessageOptions.DontRequireReceiver);
                }
            }

            if (Phases[_phase].Effect != null)
            {
                go = UnityEngine.Object.Instantiate(Phases[_phase].Effect) as GameObject;
                objs.Add(go);

                go.transform.parent = Boss.EffectPos[Phases[_phase].EffectPosIndex];
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            yield return new WaitForSeconds(Phases[_phase].PhaseTime);
            // Only the effect ends with its phase; the barrage stays in objs until the skill
            // object is destroyed.
            if (go) Destroy(go);
            _phase++;

        }
        yield return null;
        foreach (Animator a in Ani)
        {
            a.SetTrigger(SkillName);
        }
        _doing = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// Phase 0 shows only its effect, and phase 0's Barrage is never used here. Phase 1's barrage
    /// and the first OnCast come right after phase 0 ends, then phase 1's effect plays. Each of the
    /// ActCycle cycles waits ActCycleDelay after a Cycle trigger and OnPrepare, then fires phase
    /// 1's barrage and OnCast again. With ActCycle 2, OnCast is sent three times.
    /// </summary>
    IEnumerator OnAct()
    {
        _doing = true;
        int cycle = 0;
        int _phase = 0;
        go = null;
        while (_phase < 2)
        {
            foreach (Animator a in Ani)
            {
                a.SetTrigger(SkillName);
            }
            if (Phases[_phase].Effect != null)
            {
                go = UnityEngine.Object.Instantiate(Phases[_phase].Effect) as GameObject;
                objs.Add(go);
                go.transform.parent = Boss.EffectPos[Phases[_phase].EffectPosIndex];
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            yield return new WaitForSeconds(Phases[_phase].PhaseTime);
            print(_phase);
            if (go) Destroy(go);
            _phase++;

            // _phase equals 1 only right after phase 0 ends, so this block runs once.
            if (_phase == 1)
            {
                SendMessage("OnCast", SendMessageOptions.DontRequireReceiver);
                if (Phases[_phase].Barrage != null)
                {

                    barrage = UnityEngine.Object.Instantiate(Phases[_phase].Barrage) as GameObject;
                    objs.Add(barrage);
                    if (Phases[_phase].LocalBarrage)
                    {
                        barrage.transform.parent = Boss.EffectPos[Phases[_phase].EffectPosIndex];
                    }
                    else
                    {
                        barrage.transform.parent = Boss.transform;
                    }
                    barrage.transform.localPosition = Vector3.zero;
                    barrage.transform.localRotation = Quaternion.identity;
                    //如果存在弹幕，弹幕可能需要使用到Boss类，所以设置一下弹幕拥有者
                    if (barrage)
                    {
                        barrage.BroadcastMessage("SetOwner", Boss.gameObject.GetComponent<Boss>(), SendMessageOptions.DontRequireReceiver);
                    }
                }
            }

        }

        while (cycle < ActCycle)
        {

            foreach (Animator a in Ani)
            {
                a.SetTrigger(SkillName + "Cycle");
            }
            // cycle counts from 0, so helpers receive 0 through ActCycle minus 1.
            SendMessage("OnPrepare", cycle, SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(ActCycleDelay);

            foreach (Animator a in Ani)
            {
                a.SetTrigger(SkillName);
            }

            if (Phases[1].Barrage != null)
            {

                // Overwrites barrage each cycle; older barrages stay reachable through objs.
                barrage = UnityEngine.Object.Instantiate(Phases[1].Barrage) as GameObject;
                objs.Add(barrage);
                if (Phases[1].LocalBarrage)
                {
                    barrage.transform.parent = Boss.EffectPos[Phases[1].EffectPosIndex];
                }
                else
                {
                    barrage.transform.parent = Boss.transform;
                }
                barrage.transform.localPosition = Vector3.zero;
                barrage.transform.localRotation = Quaternion.identity;
                //如果存在弹幕，弹幕可能需要使用到Boss类，所以设置一下弹幕拥有者
                if (barrage)
                {
                    barrage.BroadcastMessage("SetOwner", Boss.gameObject.GetComponent<Boss>(), SendMessageOptions.DontRequireReceiver);
                }
            }
            SendMessage("OnCast", SendMessageOptions.DontRequireReceiver);
            if (Phases[1].Effect != null)
            {
                go = UnityEngine.Object.Instantiate(Phases[1].Effect) as GameObject;
                objs.Add(go);
                go.transform.parent = Boss.EffectPos[Phases[1].EffectPosIndex];
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            yield return new WaitForSeconds(Phases[1].PhaseTime);
            if (go) Destroy(go);
            cycle++;

        }
        foreach (Animator a in Ani)
        {
            a.SetTrigger(SkillName);
        }
        _doing = false;
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Boss is checked since it can already be destroyed when this runs.
        if (_doing && Boss)
        {
            foreach (Animator a in Ani)
            {
                a.SetTrigger("Cancel");
            }
        }
        if (go)
        {
            Destroy(go);
        }

        if (barrage)
        {
            Destroy(barrage);
        }
        foreach (GameObject g in objs)
        {
            // Entries can already be destroyed, such as effects ended by their phase, and a
            // destroyed Unity object tests false.
            if (g)
            {
                Destroy(g);
            }

        }
        objs.Clear();
    }
}
