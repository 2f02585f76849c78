/*
 * Keeps the global list of live buffs and applies a buff config to a GameObject. AddBUFF first
 * checks the buffs already on the object. One with the same id is refreshed according to its
 * stacking type and returned. One in the same group with a different id is ended to make room.
 * Otherwise AddBUFF adds the component class chosen by buff type, fills in its config and skill
 * data, registers it in Allbuffs and calls SelfCallStart; calling BUFFAction is left to the
 * caller.
 */
using UnityEngine;
using System.Collections.Generic;
public class DragonBuffManager{

	private static DragonBuffManager instance;

	//所有的Buff列表
	public List<DragonBuff> Allbuffs = new List<DragonBuff>();

	/// <summary>
	/// Created on first access. The one static instance is then reused for every later call.
	/// </summary>
	public static DragonBuffManager GetIns {
		get {
			if (instance == null) {
				instance = new DragonBuffManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// 向某个物体上添加BUFF
	/// </summary>
	/// <param name="game">物体.</param>
	/// <param name="buff">Buff id.</param>
	public DragonBuff AddBUFF(GameObject game,BuffDataClass buff,DragonSkillStrcutInfo skill,BattleEventArgs e) {
		DragonBuff dragonBuff;
		List<DragonBuff> dragonBuffs = new List<DragonBuff>();
		// The components are copied into a local list, so removing an entry while scanning leaves
		// the object untouched.
		dragonBuffs.AddRange(game.GetComponents<DragonBuff>());
		DragonBuff temp = null;
		for (int i = 0; i < dragonBuffs.Count; i++) {
			temp = dragonBuffs[i];
			//Buff堆叠方式不同时执行
			if (temp._buff.group == buff.group) {
				//Buff堆叠方式不同时执行
				if (temp._buff.id == buff.id) {
					#region 处理Buff变化数值的过程
					switch (temp._buff.stackType) {
						case StackType.floorStack:
							if (temp.StackNum <= temp._buff.MaxStackCount) {
								// Example: 2 stacks, incoming StackNum 2 and MaxStackCount 3 give
								// 3. The setter then clamps again and updates the flash.
								temp.StackNum = (temp.StackNum + buff.StackNum <= temp._buff.MaxStackCount) ? (temp.StackNum + buff.StackNum) : temp._buff.MaxStackCount;
							}
							break;
						case StackType.TimeStack:
							if (temp.continueTime < temp._buff.MaxStackCount) {
								// Here MaxStackCount caps the remaining time. With continueTime 4,
								// time 5 and a cap of 8, the result is 8.
								temp.continueTime = (temp.continueTime + temp._buff.time > temp._buff.MaxStackCount) ? temp._buff.MaxStackCount : temp.continueTime + temp._buff.time;
							}
							break;
						default:
							// Non-stacking buffs just restart their full duration and re-create
							// their flash.
							temp.continueTime = temp._buff.time;
							temp.SetBuffFlash();
							//如果未堆叠则会重置BUFF持续时间
							break;
					}
					#endregion
					return temp;
				} else {
					#region 移除其他Buff
					dragonBuffs.Remove(temp);
					// Only the first same-group buff is ended. The loop stops there, and a new
					// component is added below.
					temp.EndBUFF();
					break;
					#endregion
				}
			}

		}
		//将新的Buff添加影响到目标对象上
		dragonBuff = null;
		// LeiDianHuoHua and ChuNeng share one component class. A type not listed here logs an
		// error, and AddBUFF returns null.
		switch (buff.type) {
			case BUFFStyle.Dragon_burning:
				dragonBuff = game.AddComponent<Buff_FengHuo>();
				break;
			case BUFFStyle.Dragon_bloodReturn:
				dragonBuff = game.AddComponent<Buff_ZiJingZhiYu>();
				break;
			case BUFFStyle.Dragon_invincible:
				dragonBuff = game.AddComponent<Buff_invincible>();
				break;
            case BUFFStyle.RongYanHuTi:
                dragonBuff = game.AddComponent<Buff_RongYanHuTi>();
                break;
            case BUFFStyle.XuKongZhiYu:
                dragonBuff = game.AddComponent<Buff_XuKongZhiYu>();
                break;
            case BUFFStyle.YingHuaHuJia:
                dragonBuff = game.AddComponent<Buff_YingHuaHuJia>();
                break;
            case BUFFStyle.SuiLing:
                dragonBuff = game.AddComponent<Buff_SuiLing>();
                break;
            case BUFFStyle.RuiFengLiuLi:
                dragonBuff = game.AddComponent<Buff_RuiFengLiuLi>();
                break;
            case BUFFStyle.YiDuanShenPan:
                dragonBuff = game.AddComponent<Buff_YiDuanShenPan>();
                break;
            case BUFFStyle.LeiDianHuoHua:
            case BUFFStyle.ChuNeng:
				dragonBuff = game.AddComponent<Buff_LeiDianHuoHua>();
				break;
			case BUFFStyle.RouDun:
				dragonBuff = game.AddComponent<Buff_RouDun>();
				break;
            case BUFFStyle.GuangDun:
                dragonBuff = game.AddComponent<Buff_Guangdun>();
                break;
            case BUFFStyle.DianCiHuJia:
                dragonBuff = game.AddComponent<Buff_DianCiHuJia>();
                break;
            case BUFFStyle.AnNengLiang:
                dragonBuff = game.AddComponent<Buff_AnNengLiang>();
                break;
            default:
				Debug.LogError("配置的BUff类型Error:" + buff.type);
				break;
		}
		if (dragonBuff != null) {
			// Config, skill and event data are set before SelfCallStart, which can read them.
			// AddComponent has already run the component's Awake by this point.
			dragonBuff._buff = buff;
			dragonBuff.m_DragonSkillInfo = skill;
			dragonBuff.m_BattleEventArgs = e;
			Allbuffs.Add(dragonBuff);
			//在Buff触发前，对自身的初始化
			dragonBuff.SelfCallStart();
		}
		return dragonBuff;
	}

	/// <summary>
	/// 设置buff持续时间是否计时。
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public void SetBuffContinueTimePause(bool b) {
		foreach (DragonBuff buff in Allbuffs) {
			// false pauses every countdown. true starts counting for all buffs, including those
			// with no duration; their continueTime of 0 makes them end on their next Update.
			buff.m_bStartCountContinueTime = b;
		}
	}


	//关闭战斗时清空所有Buff。
	public void ClearAllBuff() {
		// Iterates backwards because each EndBUFF removes its own entry from Allbuffs during the
		// loop, and lower indices stay valid.
		for (int i = Allbuffs.Count - 1; i >= 0; i--) {
			Allbuffs[i].EndBUFF();
		}
		Allbuffs.Clear();
	}


}
