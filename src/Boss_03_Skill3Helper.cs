/*
 * Adds a barrage to a BossSkillEx that follows the boss's EffectPos[1]. Each OnCast message from
 * the skill replaces the previous instance, and Update keeps it at that point's x and y with z 0.
 * OnDestroy removes it together with the skill.
 */
using UnityEngine;
[RequireComponent(typeof(BossSkillEx))]
public class Boss_03_Skill3Helper : MonoBehaviour
{
    public GameObject Barrage;
    BossSkillEx bossskill;
    Ref_Boss boss;
    GameObject go;
    Transform tr;
    void Start()
    {
        bossskill = GetComponent<BossSkillEx>();
        boss = bossskill.Boss;
    }

    void OnCast()
    {
        if (Barrage)
        {
            if (go)
            {
                Destroy(go);
            }
            go = Instantiate(Barrage) as GameObject;
            tr = go.transform;
            tr.position = new Vector3(boss.EffectPos[1].position.x, boss.EffectPos[1].position.y, 0);
        }
    }


    void Update()
    {
        if (go)
        {
            tr.position = new Vector3(boss.EffectPos[1].position.x, boss.EffectPos[1].position.y, 0);

        }
    }

    void OnDestroy()
    {
        if (go)
        {
            Destroy(go);
        }
    }
}
