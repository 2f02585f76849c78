/*
 * Plain data holder for a skill's id, name, describe, coldtime and damage.
 */
using UnityEngine;

public class SkillDataClass
{
    public string id;
    public string name;
    public string describe;
    public float coldtime;
    public float damage;

    public SkillDataClass(string sid)
    {
    }
}
