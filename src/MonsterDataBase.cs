/*
 * Stores enemy data and HP, and copies each hp assignment into enemyData.current_hp. Setting maxHp
 * clamps it at 0 and refills hp to it. The exception is a type "5" enemy in Expedition battles,
 * which resumes from its stored current_hp.
 */
using UnityEngine;

public class MonsterDataBase : MonoBehaviour
{
    public EnemyDataClass enemyData;
    private float _maxHP;
    public float maxHp
    {
        get
        {
            return _maxHP;
        }
        set
        {
            _maxHP = value;
            if (_maxHP < 0)
			{
				_maxHP = 0;
			}
            if (enemyData.type == "5" && AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
            {
                hp = enemyData.current_hp;
            }
            else
            {
                hp = _maxHP;
            } 
        }
    }
	
	private float _hp;
	public float hp
	{
		get
		{
			return _hp;
		}
		set
		{
			_hp = value;
            enemyData.current_hp = _hp;
		}
	}

    public virtual void InitEnemyData( EnemyDataClass e)
    {
        enemyData = e;
        maxHp = e.hp;
    }
}
