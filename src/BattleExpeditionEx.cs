/*
 * In expedition battles, writes the HP of each spawned boss and of the player's dragons into the
 * award data when the battle ends, unless it was force-quit. It then passes both lists to
 * GameLogic.updateDragonState. Start subscribes only for that battle type, and OnDestroy repeats
 * the same check for the removal.
 */
using System;
using proto_file.game.dragon;
using UnityEngine;

/// <summary>
/// 远征战斗处理
/// </summary>
public class BattleExpeditionEx : MonoBehaviour
{
    void Start()
    {
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
        {
            BattleMsgCenter.BattleEndHandler += BattleEndHandler;
        }
    }

    void OnDestroy()
    {
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
        {
            BattleMsgCenter.BattleEndHandler -= BattleEndHandler;
        }
    }


    private void BattleEndHandler(GameObject tg, BattleEventArgs e)
    {
        if (!LevelStageManager.Ins.isForceQuit)
        {
            //保存boss血量
            foreach (EnemyDataClass data in BattleDataClass.enemyData.spawnBossList)
            {
                // Each boss is stored with its ID, current HP and max HP, converted to int.
                HPbyID enterBattle = new HPbyID();
                enterBattle.id = System.Convert.ToInt32(data.id);
                enterBattle.cur_hp = System.Convert.ToInt32(data.current_hp);
                enterBattle.max_hp = System.Convert.ToInt32(data.hp);

                BattleDataClass.awardData.boss_list.Add(enterBattle);
            }

            // The controlling dragon's HP is read from playerData.hp and maxHP and added first;
            // the other actor, if present, uses its own HP fields. If the current dragon matches
            // neither actor, no dragon entry is added.
            if (BattleDataClass.playerData.actor1 != null && PlayerManager.instance.currentDragonID == BattleDataClass.playerData.actor1.dragonID)
            {
                addItemToAwardData(PlayerManager.instance.currentDragonID, BattleDataClass.playerData.hp, BattleDataClass.playerData.maxHP);

                if (BattleDataClass.playerData.actor2 != null)
                {
                    addItemToAwardData(BattleDataClass.playerData.actor2.dragonID, BattleDataClass.playerData.actor2.currentHP, BattleDataClass.playerData.actor2.maxHP);
                }
            }
            else if (BattleDataClass.playerData.actor2 != null && PlayerManager.instance.currentDragonID == BattleDataClass.playerData.actor2.dragonID)
            {
                addItemToAwardData(PlayerManager.instance.currentDragonID, BattleDataClass.playerData.hp, BattleDataClass.playerData.maxHP);

                if (BattleDataClass.playerData.actor1 != null)
                {
                    addItemToAwardData(BattleDataClass.playerData.actor1.dragonID, BattleDataClass.playerData.actor1.currentHP, BattleDataClass.playerData.actor1.maxHP);
                }
            }
            // Called after both lists are filled, with the award lists as they stand at this
            // point.
            GameLogic.updateDragonState(BattleDataClass.awardData.boss_list, BattleDataClass.awardData.dragon_list);
        }

    }

	/// <summary>
	/// Convert.ToInt32 rounds floats to the nearest integer, with halves going to the even one,
	/// e.g. 99.5 gives 100 and 98.5 gives 98; the ID string must be numeric.
	/// </summary>
	private void addItemToAwardData(string dragonId, float currentHp, float maxHp)
	{
        HPbyID bdt = new HPbyID();
		bdt.id = System.Convert.ToInt32(dragonId);
		bdt.cur_hp = System.Convert.ToInt32(currentHp);
		bdt.max_hp = System.Convert.ToInt32(maxHp);
		BattleDataClass.awardData.dragon_list.Add(bdt);
	}
}
