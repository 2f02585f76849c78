/*
 * Exposes, through a static instance set in Awake, the hp of a monster built on demand from enemy
 * data with lv 9999 and naturetype 999. The first read of monsterHpAnti creates that data
 * component on a new GameObject, and later reads reuse it.
 */
using UnityEngine;

public class AntiCheatInstance : MonoBehaviour
{
    private MonsterDataBase  dataIns;
    public static AntiCheatInstance instance;

    public int monsterHpAnti
    {
        get
        {
            if (dataIns == null)
            {
            CreateVirtualMonsterInstance();
            }
            // The cast to int drops any fractional part of hp.
            return (int)dataIns.hp;
        }
    }
    #region unity3d function
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance != null)
        {
            instance = null;
        }
    }
    #endregion

    void CreateVirtualMonsterInstance()
    {
        EnemyDataClass data = new EnemyDataClass();
        data.lv = 9999;
        data.naturetype = 999;
        data.SetLevelAttribute();
        dataIns = new GameObject("AntiCheatInstance").AddComponent<MonsterDataBase>();
        dataIns.InitEnemyData(data);
        Debug.Log("-----AntiCheatInstance.HP----" + dataIns.hp);
    }
}
