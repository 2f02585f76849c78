/*
 * Declares fields for a skill, monster, player and direction, but does nothing when started.
 */
using UnityEngine;

public class Monster1SkillHelper : MonoBehaviour
{
    private MonsterSkill Ms;
    private GameObject monster;
    private GameObject player;
    private Vector3 viewDir = Vector3.zero;
    void Start()
    {
      
    }
}
