/*
 * Fills the equipment summary labels once in Start from useRoleData: the equipment force and five
 * entries of equipmentAttrAll, each read under a fixed attribute id. The labels are not updated
 * after Start.
 */
using UnityEngine;


public class UI_Equipment_CharacterInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel labForce;

    [SerializeField]
    private UILabel labHp;

    [SerializeField]
    private UILabel labAtk;

    [SerializeField]
    private UILabel labDef;

    [SerializeField]
    private UILabel labEtk;

    [SerializeField]
    private UILabel labEDf;

    private void Start()
    {
        this.labForce.text = AttributeData.GetIns.useRoleData.equipmentForce.ToString();
        // A missing key shows "0". Present values are rounded by Mathf.RoundToInt: 12.6 shows
        // "13", and an exact half goes to the even integer, so 2.5 shows "2".
        if (AttributeData.GetIns.useRoleData.equipmentAttrAll.ContainsKey(130100L))
        {
            this.labHp.text = Mathf.RoundToInt(AttributeData.GetIns.useRoleData.equipmentAttrAll[130100L]).ToString();
        }
        else
        {
            this.labHp.text = "0";
        }
        if (AttributeData.GetIns.useRoleData.equipmentAttrAll.ContainsKey(130200L))
        {
            this.labAtk.text = Mathf.RoundToInt(AttributeData.GetIns.useRoleData.equipmentAttrAll[130200L]).ToString();
        }
        else
        {
            this.labAtk.text = "0";
        }
        if (AttributeData.GetIns.useRoleData.equipmentAttrAll.ContainsKey(130300L))
        {
            this.labDef.text = Mathf.RoundToInt(AttributeData.GetIns.useRoleData.equipmentAttrAll[130300L]).ToString();
        }
        else
        {
            this.labDef.text = "0";
        }
        if (AttributeData.GetIns.useRoleData.equipmentAttrAll.ContainsKey(131200L))
        {
            this.labEtk.text = Mathf.RoundToInt(AttributeData.GetIns.useRoleData.equipmentAttrAll[131200L]).ToString();
        }
        else
        {
            this.labEtk.text = "0";
        }
        if (AttributeData.GetIns.useRoleData.equipmentAttrAll.ContainsKey(131300L))
        {
            this.labEDf.text = Mathf.RoundToInt(AttributeData.GetIns.useRoleData.equipmentAttrAll[131300L]).ToString();
        }
        else
        {
            this.labEDf.text = "0";
        }
    }
}
