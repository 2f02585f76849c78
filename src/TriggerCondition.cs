/// <summary>
/// When a skill fires, read from the "condition" column of the skill table ("type" or
/// "type|value"). SkillManager.NewSkill adds the matching skill component; TriggerNone marks a
/// skill that is never registered with a trigger.
/// </summary>
public enum TriggerCondition : int {
    TriggerNone = 0,
    Trigger = 1,
    DeathInvincible = 2,
    SkillWhenCrit = 3,
    SkillWhenDeathNotDie = 4,
    SkillWhenGetDamage = 5,
    SkillWhenHit = 6,
    SkillWhenNotBeHit = 7,
    GameStartDash = 8,
    DeathDash = 9,
    DragonSkill = 10,
    AidCareSkill = 11,
    FireSkill = 12,
}
