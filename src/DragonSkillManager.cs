/*
 * Creates and tears down the player's battle skills. CreateSkill reads the dragon's skill list and
 * each equipped pet's skill from BattleDataClass.playerData, and GetSkillInstance turns each
 * record's numeric skill type into a DragonSkill component added to this GameObject. Those
 * components are kept in a private list. ResetAllSkill is hooked to player death in Awake and
 * zeroes their cooldowns while keeping them, and ClearAllSkill destroys them. Both methods also
 * clear all buffs and destroy the GameObjects held in m_CurActivateSkillList. The static instance
 * lets skill components reach the shared SP skill through m_Skill_SP, which Skill_DaoJuXiShou
 * relies on.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonSkillManager : MonoBehaviour {
    /// <summary>
    /// GameObjects spawned for skills. ResetAllSkill and ClearAllSkill both destroy every entry and
    /// then empty the list.
    /// </summary>
    public List<GameObject> m_CurActivateSkillList = new List<GameObject>();
    /// <summary>
    /// Components added by CreateSkill. Only ClearAllSkill empties this list, so a second
    /// CreateSkill call without a clear in between adds a second set of components.
    /// </summary>
    private List<DragonSkill> m_CurActivateSkillInfoList = new List<DragonSkill>();
    /// <summary>
    /// Set by GetSkillInstance whenever an SP-type skill is created. If the records hold several SP
    /// types, the last one created is kept.
    /// </summary>
    public Skill_SP m_Skill_SP;

    /// <summary>
    /// Assigned in Awake, so if more than one manager exists, the one that woke last is the one
    /// reached here.
    /// </summary>
    public static DragonSkillManager instance;

	/// <summary>
	/// Each value equals the integer stored in a record's m_sSkillType. 100 and 101 are the pet
	/// skills. The rest come in eleven groups of five, one group per hundred from 201xx to 211xx.
	/// </summary>
	private enum E_SkillType{
        Pet = 100,		
        Pet_TanShe = 101,
		LongXiShu = 20101,
		FenHuo = 20102,
		RongYanHuTi = 20103,
		JuLongZhiNu = 20104,
		BeiShuiYiZhan = 20105,
			
		ShiJianNiuQu = 20201,
		CanYingShan = 20202,
		XuKongZhiYu = 20203,
		HunDunFaZe = 20204,
		DongXiMingYun = 20205,
			
		LeiBao = 20301,
		DianHuoHua = 20302,
		LeiDianHuoHua = 20303,
		DianLiao = 20304,
		ShiNeng = 20305,
			
		QiuQiu = 20401,
		TunChi = 20402,
		RouDun = 20403,
		FuSu = 20404,
		BianPang = 20405,
			
		HeDaJi = 20501,
		GaoWenRongYan = 20502,
		YingHuaHuJia = 20503,
		ZaiLiYong = 20504,
		DiTanHongZha = 20505,
			
		GuangHuan = 20601,
		GuangBao = 20602,
		GuangDun = 20603,
		GuangYu = 20604,
		GuangDan = 20605,
			
		SiLingJianXiao = 20701,
		MingYuBiHu = 20702,
		SuiLing = 20703,
		WangZheShengYan = 20704,
		LingNue = 20705,
			
		ShuiJingFengBao = 20801,
		ZiJingZhiYu = 20802,
		RuiFengLiuLi = 20803,
		FeiCuiZhiWen = 20804,
		HuPoHongJi = 20805,
			
		MaiChong = 20901,
		DianCiHuJia = 20902,
		ChuNeng = 20903,
		KuangNu = 20904,
		BaoNue = 20905,
			
		ShengDanGuang = 21001,
		ShenYou = 21002,
		YiDuanShenPan = 21003,
		QianChengJiLi = 21004,
		DingZui = 21005,

        HeiDong = 21101,
        AnNengLiang = 21102,
        XiHun = 21103,
        DaoJuXiShou = 21104,
        FuChou = 21105
	}
	
	void Awake(){
        // Paired with the removal in OnDestroy so a destroyed manager is no longer called on
        // player death.
        BattleMsgCenter.PlayerDidDeadHandler += (ResetAllSkill);
        instance = this;
    }
	
	/// <summary>
	/// Needs BattleDataClass.playerData to be filled first. Each pet has isEquiped set to false
	/// before its skill is built. A record whose type GetSkillInstance does not handle yields null
	/// and is skipped rather than added.
	/// </summary>
	public void CreateSkill(){
        foreach (DragonSkillStrcutInfo dsi in BattleDataClass.playerData.curDragonSkillList)
        {
            DragonSkill temp = GetSkillInstance(dsi);
            if (null != temp)
            {
                m_CurActivateSkillInfoList.Add(temp);
            }
        }

        if (null != BattleDataClass.playerData.leftPet)
        {
            BattleDataClass.playerData.leftPet.isEquiped = false;
            DragonSkill temp = GetSkillInstance(BattleDataClass.playerData.leftPet.petTableData.skill);
            if (null != temp)
            {
                m_CurActivateSkillInfoList.Add(temp);
            }
        }

        if (null != BattleDataClass.playerData.rightPet) {
            BattleDataClass.playerData.rightPet.isEquiped = false;
            DragonSkill temp = GetSkillInstance(BattleDataClass.playerData.rightPet.petTableData.skill);
            if (null != temp)
            {
                m_CurActivateSkillInfoList.Add(temp);
            }
        }
	}
	
	/// <summary>
	/// Parsing a non-numeric m_sSkillType throws. A numeric value outside the enum still casts,
	/// reaches the inner default, logs an error and returns null. Example: "20303" becomes
	/// LeiDianHuoHua and adds a Skill_LeiDianHuoHua.
	/// </summary>
	private DragonSkill GetSkillInstance(DragonSkillStrcutInfo dsi){
		DragonSkill skill = null;
        switch ((E_SkillType)int.Parse(dsi.m_sSkillType)){
			case E_SkillType.LongXiShu:
			case E_SkillType.ShiJianNiuQu:
			case E_SkillType.LeiBao:
			case E_SkillType.QiuQiu:
			case E_SkillType.HeDaJi:
			case E_SkillType.GuangHuan:
			case E_SkillType.SiLingJianXiao:
			case E_SkillType.ShuiJingFengBao:
			case E_SkillType.MaiChong:
			case E_SkillType.ShengDanGuang:
			case E_SkillType.HeiDong:
				// All eleven xx01 types share the Skill_SP component. Each one also overwrites
				// m_Skill_SP.
				skill = gameObject.AddComponent<Skill_SP> ();
				skill.SetDragonSkillMsg (dsi);
                m_Skill_SP = skill as Skill_SP;
				break;
			case E_SkillType.DianCiHuJia:
				skill = gameObject.AddComponent<Skill_DianCiHuJia> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			
			case E_SkillType.FenHuo:
				skill = gameObject.AddComponent<Skill_FenHuo> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.CanYingShan:
				skill = gameObject.AddComponent<Skill_CanYingShan> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.ZiJingZhiYu:
				skill = gameObject.AddComponent<Skill_ZiJingZhiYu> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.MingYuBiHu:
				skill = gameObject.AddComponent<Skill_MingYuBiHu> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.DianHuoHua:
				skill = gameObject.AddComponent<Skill_DianHuoHua> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.ShenYou:
				skill = gameObject.AddComponent<Skill_ShenYou> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.RongYanHuTi:
				skill = gameObject.AddComponent<Skill_RongYanHuTi> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.XuKongZhiYu:
				skill = gameObject.AddComponent<Skill_XuKongZhiYu> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.YingHuaHuJia:
				skill = gameObject.AddComponent<Skill_YingHuaHuJia> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.SuiLing:
				skill = gameObject.AddComponent<Skill_SuiLing> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.RuiFengLiuLi:
				skill = gameObject.AddComponent<Skill_RuiFengLiuLi> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.YiDuanShenPan:
				skill = gameObject.AddComponent<Skill_YiDuanShenPan> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.JuLongZhiNu:
				skill = gameObject.AddComponent<Skill_JuLongZhiNu> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.HunDunFaZe:
				skill = gameObject.AddComponent<Skill_HunDunFaZe> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.ZaiLiYong:
				skill = gameObject.AddComponent<Skill_ZaiLiYong> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.WangZheShengYan:
				skill = gameObject.AddComponent<Skill_WangZheShengYan> ();
				skill.SetDragonSkillMsg (dsi);
				break;
            case E_SkillType.FeiCuiZhiWen:
            // KuangNu reuses the Skill_FeiCuiZhiWen component, with its own record passed in.
            case E_SkillType.KuangNu:
                skill = gameObject.AddComponent<Skill_FeiCuiZhiWen>();
                skill.SetDragonSkillMsg(dsi);
				break;
			case E_SkillType.QianChengJiLi:
				skill = gameObject.AddComponent<Skill_QianChengJiLi> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.BeiShuiYiZhan:
				skill = gameObject.AddComponent<Skill_BeiShuiYiZhan> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.DongXiMingYun:
				skill = gameObject.AddComponent<Skill_DongXiMingYun> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.DiTanHongZha:
				skill = gameObject.AddComponent<Skill_DiTanHongZha> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.LingNue:
				skill = gameObject.AddComponent<Skill_LingNue> ();
				skill.SetDragonSkillMsg (dsi);
				break;
            case E_SkillType.HuPoHongJi:
            // BaoNue reuses the Skill_HuPoHongJi component.
            case E_SkillType.BaoNue:
                skill = gameObject.AddComponent<Skill_HuPoHongJi>();
                skill.SetDragonSkillMsg(dsi);
				break;
			case E_SkillType.DingZui:
				skill = gameObject.AddComponent<Skill_DingZui> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.GaoWenRongYan:
				skill = gameObject.AddComponent<Skill_GaoWenRongYan> ();
				skill.SetDragonSkillMsg (dsi);
				break;
            case E_SkillType.LeiDianHuoHua:
            // ChuNeng reuses the Skill_LeiDianHuoHua component.
            case E_SkillType.ChuNeng:
                skill = gameObject.AddComponent<Skill_LeiDianHuoHua>();
                skill.SetDragonSkillMsg(dsi);
				break;
			case E_SkillType.DianLiao:
				skill = gameObject.AddComponent<Skill_DianLiao> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.ShiNeng:
				skill = gameObject.AddComponent<Skill_ShiNeng> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.TunChi:
				skill = gameObject.AddComponent<Skill_TunChi> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.RouDun:
				skill = gameObject.AddComponent<Skill_RouDun> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.FuSu:
				skill = gameObject.AddComponent<Skill_FuSu> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.BianPang:
				skill = gameObject.AddComponent<Skill_BianPang> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.GuangDun:	
				skill = gameObject.AddComponent<Skill_GuangDun> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.GuangBao:
				skill = gameObject.AddComponent<Skill_GuangBao> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.GuangYu:
				skill = gameObject.AddComponent<Skill_GuangYu> ();
				skill.SetDragonSkillMsg (dsi);
				break;
			case E_SkillType.GuangDan:
				skill = gameObject.AddComponent<Skill_GuangDan> ();
				skill.SetDragonSkillMsg (dsi);
				break;
            case E_SkillType.AnNengLiang:
                skill = gameObject.AddComponent<Skill_AnNengLiang>();
                skill.SetDragonSkillMsg(dsi);
                break;
            case E_SkillType.XiHun:
                skill = gameObject.AddComponent<Skill_XiHun>();
                skill.SetDragonSkillMsg(dsi);
                break;
            case E_SkillType.DaoJuXiShou:
                skill = gameObject.AddComponent<Skill_DaoJuXiShou>();
                skill.SetDragonSkillMsg(dsi);
                break;
            case E_SkillType.FuChou:
                skill = gameObject.AddComponent<Skill_FuChou>();
                skill.SetDragonSkillMsg(dsi);
                break;

            default:
                // The nested switch parses the string again and handles only the two pet types.
                // Any other value is logged and leaves skill null.
                switch ((E_SkillType)int.Parse(dsi.m_sSkillType))
                {
                    case E_SkillType.Pet:
                        skill = gameObject.AddComponent<Skill_PetArea>();
                        skill.SetDragonSkillMsg(dsi);
                        break;
                    case E_SkillType.Pet_TanShe:
                        skill = gameObject.AddComponent<PetSkill_TanShe>();
                        skill.SetDragonSkillMsg(dsi);
                        break;
                    default:
				        Debuger.LogError("skill type error : not exists this type "+dsi.m_sSkillType);
				        break;
                }
				break;
		}
		return skill;
	}
	
	/// <summary>
	/// Matches the death handler signature. It resets cooldowns, buffs and spawned objects but
	/// keeps the skill components, so the same skills stay active afterwards.
	/// </summary>
	public void ResetAllSkill(GameObject sender , BattleEventArgs e){
		foreach(DragonSkill obj in m_CurActivateSkillInfoList){
			obj.FCDTime = 0;//重置所有技能的CD时间
		}
		
		DragonBuffManager.GetIns.ClearAllBuff();
		//删除生成的GameObject
		foreach(GameObject obj in m_CurActivateSkillList){
			Destroy(obj);
		}
		m_CurActivateSkillList.Clear();
	}
	
	public void ClearAllSkill(bool clearisCache){
		// When clearisCache is true, the SP skill's remaining cooldown is stored, and m_Skill_SP
		// must be set. When it is false, 0 is stored. This read has to come before the components
		// below are destroyed.
		BattleDataClass.playerData.actorData.star1_CoodTime = !clearisCache?0:m_Skill_SP.FCDTime;
		foreach(DragonSkill obj in m_CurActivateSkillInfoList){
			// Removes every skill component. After this, CreateSkill has to run again for any
			// skill to act.
			Destroy(obj);
		}
		m_CurActivateSkillInfoList.Clear();
		
		DragonBuffManager.GetIns.ClearAllBuff();
		
		foreach(GameObject obj in m_CurActivateSkillList){
			Destroy(obj);
		}
		m_CurActivateSkillList.Clear();
	}
	
	void OnDestroy(){
		BattleMsgCenter.PlayerDidDeadHandler -= (ResetAllSkill);
	}
}
