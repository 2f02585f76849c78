/*
 * A two-phase variant of the skill runner. Set takes the Enemy from a component, then
 * StartReleaseSkill handles each of the two phases: it fires the same animator trigger, spawns
 * that phase's effect under the spawn point, waits its phaseTime and destroys the effect. After
 * the second phase it destroys this object. An on-screen Start button can also launch the
 * sequence.
 */
using UnityEngine;
using System.Collections;

public class MonsterSkill_Back : MonoBehaviour
{
    public string skillName = "Skill1";
    public Animator ani;
    [HideInInspector]
    public Enemy enemy;
    private Transform spawnPos;
    /// <summary>
    /// The loop reads exactly indexes 0 and 1, so both entries must be set.
    /// </summary>
    public MonsterSkillPhase []phases = new MonsterSkillPhase[2];
    private GameObject go;
    public bool IsStart;

    private void OnGUI()
    {

        if (GUILayout.Button("Start"))
        {
            StartCoroutine(StartReleaseSkill());
        }
    }

    public virtual void Set(Component comp)
    {
        enemy = comp as Enemy;
        spawnPos = enemy.spawnPoint;
        spawnPos = spawnPos != null ? spawnPos : comp.transform;
        ani = enemy.Ani;
        StartCoroutine(StartReleaseSkill());
    }

    public IEnumerator StartReleaseSkill()
    {
        go = null;
        int phase = 0;
        while (phase < 2)
        {
            if (ani != null)
            {
                ani.SetTrigger(skillName);
            }
            if (phases[phase].effect != null)
            {
                go = GameObject.Instantiate(phases[phase].effect) as GameObject;
                go.transform.parent = spawnPos;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            yield return new WaitForSeconds(phases[phase].phaseTime);
            if (go != null)
            {
                GameObject.Destroy(go);
            }
            phase++;
            Debuger.Log(phase);
        }
        GameObject.Destroy(gameObject);
    }
}

/// <summary>
/// Serializable, so each phase's effect and duration can be edited in the inspector.
/// </summary>
[System.Serializable]
public class MonsterSkillPhase
{
    public GameObject effect;
    public float phaseTime;
}
