/// <summary>
/// String constants naming the notifications that observers register for and posters send. Each
/// value equals its field name, and it is also the method name that SendMessage calls on observers.
/// The fields are static but not const, so any code can reassign them.
/// </summary>
public class NotificationDefine
{
    public static string OnPlayerHurt = "OnPlayerHurt";//玩家受到伤害
    public static string OnPlayerSwitchGun = "OnPlayerSwitchGun";//切换炮台
    public static string OnPlayerSwitchGunCompleted = "OnPlayerSwitchGunCompleted";//切换炮台成功
    public static string OnPlayerCollisionProp_QH = "OnPlayerCollisionProp_QH";//玩家拾取道具
    public static string OnPlayerCollisionProp_JX = "OnPlayerCollisionProp_JX";//玩家拾取道具
    public static string OnPlayerCollisionProp_JL = "OnPlayerCollisionProp_JL";//玩家拾取道具
    public static string OnPlayerCollisionProp_HD = "OnPlayerCollisionProp_HD";//玩家拾取道具

    public static string OnPlayerReleaseSkill = "OnPlayerReleaseSkill";//玩家自动释放技能
    public static string OnPlayerReleaseSafe = "OnPlayerReleaseSafe";//玩家释放配件无敌

    public static string OnPlayerDefeat = "OnPlayerDefeat";//玩家放弃挑战
    public static string OnPlayerVictory = "OnPlayerVictory";//挑战关卡成功
    public static string OnPlayerRelive = "OnPlayerRelive";//复活
    public static string OnPlayerDeath = "OnPlayerDeath";//死亡

    public static string OnBattleDefeat = "OnBattleDefeat";//战斗失败
    public static string OnBattleVictory = "OnBattleVictory";//战斗胜利
    public static string OnPlayerHurtComboCounter = "OnPlayerHurtComboCounter";

    
}
