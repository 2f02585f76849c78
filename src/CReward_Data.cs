using UnityEngine;

/// <summary>
/// Plain data for one reward entry on the result screens.
/// </summary>
public class CReward_Data
{
	/// <summary>
	/// 类型ID
	/// </summary>
	public ItemType iTemType = ItemType.Null;
	/// <summary>
	/// 金币类型
	/// </summary>
	public CoinType iType;
	/// <summary>
	/// 钻石的话这里是绑定与非绑定
	/// </summary>
	public int iNumType;
	/// <summary>
	/// 图标
	/// </summary>
	public string sIcon;
	/// <summary>
	/// 字符串表现方式
	/// </summary>
	public string sNum;
	/// <summary>
	/// 数量
	/// </summary>
	public int iNumCount;
	/// <summary>
	/// 背景
	/// </summary>
	public string sIconBack;
	/// <summary>
	/// id
	/// </summary>
	public int id;
	/// <summary>
	/// 3s状态
	/// </summary>
	public int i3SCount;
	/// <summary>
	/// 物品唯一ID
	/// </summary>
	public long lData_ID;
	/// <summary>
	/// 品质ID
	/// </summary>
	public int iQualityID;
    /// <summary>
    /// 级别
    /// </summary>
    public string sPh_Num7;
    /// <summary>
    /// 名称
    /// </summary>
    public string sPh_Num8;
    /// <summary>
    /// 新的装备
    /// </summary>
    public string sPh_Num9;
    public bool isNew;
    /// <summary>
    /// 碎片与物品用的
    /// </summary>
    public ItemUseType UseType;
}
