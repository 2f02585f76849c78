/*
 * Applies attribute changes when a runaway event arrives. A result of 1 adds each configured
 * attribute delta and shows the flash, and -1 subtracts the deltas and removes the flash. m_iAdd
 * remembers the last result, so a repeated result is ignored.
 */
using UnityEngine;

/**
 * 暴虐
 */
public class DragonSkill_BaoNue : DragonSkill {

	/// <summary>
	/// Starts at -1, so an initial -1 event does nothing and the first effective event must be 1.
	/// </summary>
	private int m_iAdd = -1;
	private string[] sArray1;

	void Start(){
		//绑定逃跑的信息
		BattleMsgCenter.OnRunawayEvent += BeginSetBUFF;
	}
	
	void Update () {
		UpdateCDTime();
	}

	void OnDestroy(){
		BattleMsgCenter.OnRunawayEvent -= BeginSetBUFF;
	}
	
	/**
	 * 暴虐技能释放
	 */
	void BeginSetBUFF(GameObject sender,BattleEventArgs e){
		try{
			int result = (int)e.Arg["result"];
			if (m_iAdd == result) {
				return;
			}
			if (result == 1) {
				SetSkillFlash (BattleSceneStaticRef.instance.Me);
			} else if (result == -1) {
				if(null != m_GObjSkillFlash){
					Destroy (m_GObjSkillFlash);
				}
			}
			m_iAdd = result;
			sArray1 = m_DragonSkillStrcutInfo.m_sSkillParameter.Split (';');
			foreach (string sTemp in sArray1) {
				string[]sArray2 = sTemp.Split ('|');
				// Example: the parameter "3|10;5|2" with result -1 changes attribute 3 by -10 and
				// attribute 5 by -2. Any exception is silently swallowed.
				BattleDataClass.playerData.UpdateAttributeByKey (int.Parse (sArray2 [0]), result * int.Parse (sArray2 [1]));
			}
		}catch{
		}
	}
}
