/*
 * Fills the role details panel once in Start: portrait, name, level, VIP head, QQ and weixin
 * badges, and an experience line. It also offers settings, logout and three policy pages opened in
 * the SDK browser. Start raises CPermanentUI.iMain3DModID and OnDestroy lowers it, so each open
 * panel adds one to a counter shared with other panels.
 */
using UnityEngine;
using System.Text;

public class CMain_RoleIcon : MonoBehaviour {

    public GameObject privac;
    public GameObject termsof;


    void Awake() {
        // Only the label components are disabled; their GameObjects stay active.
        laber_jt.enabled = false;
        laber_jtid.enabled = false;
    }

    void Start() {
        privac.SetActive(false);
        termsof.SetActive(false);
        sprTop_VIP.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_head;
        // Unlike CMainWorld, no value hides spr_QQ here, and 5 shows m_YoukeIcon on any platform.
        switch (AttributeData.GetIns.qq_vip)
        {
            case 1:
                spr_QQ.spriteName = "QQ_Icon";
                spr_QQ.gameObject.SetActive(true);
                break;
            case 16:
                spr_QQ.spriteName = "QQCJ_Icon";
                spr_QQ.gameObject.SetActive(true);
                break;
            case 5:
                m_YoukeIcon.gameObject.SetActive(true);
                break;
        }
        if (GameData.platform == "1" && AttributeData.GetIns.weixin_vip != 0)
        {
            m_weixinIcon.spriteName = "weixin_Icon";
            m_weixinIcon.gameObject.SetActive(true);
        }

        CPermanentUI.getPerInstance.iMain3DModID += 1;

        //角色形象替换
        RoleData roleData = AttributeData.GetIns.useRoleData;
        GameObject asset = CPermanentUI.getPerInstance.getObjData( roleData.head_id + "_01_show") as GameObject;
        UITexture uitex = asset.GetComponent<UITexture>();
        if (AttributeData.GetIns.mugshotPic == null){
            texture_RoleTop.mainTexture = uitex.mainTexture;
            Debuger.Log("Platform Mugshot Didn't Found.");
        }else{
            texture_RoleTop.mainTexture = AttributeData.GetIns.mugshotPic;
        }

        laber_name.text = AttributeData.GetIns.playerName;

        StringBuilder sb = new StringBuilder();
        laber_level.text = sb.AppendFormat(TextClientInfo.GetIns.GetText("100026"), roleData.iLevel).ToString();
        int iLevel = 0;
        int len = 0;
        // Uses strict <, so iLevel is the first threshold above exp and len counts thresholds
        // already reached. Example: with list [100, 300] and exp 150, iLevel is 1 and len is 1, so
        // text 100028 shows 150 and 300. Exp at or past every threshold leaves iLevel 0 with len
        // 2, which selects text 100027.
        for (int i = 0; i < roleData.exp_List.Count; i++) {
            if (roleData.iRole_Exp < roleData.exp_List[i]) {
                iLevel = i;
                break;
            }
            len++;
        }
        int roleMaxLevel = int.Parse(BaseConfig.GetIns.role_max_level);
        // At or above role_max_level, only the raw exp is shown; int.Parse throws if the config
        // value is not a number.
        if(roleData.iLevel >= roleMaxLevel){
            StringBuilder sb2 = new StringBuilder();
            laber_exp.text = sb2.AppendFormat(TextClientInfo.GetIns.GetText("100027"), roleData.iRole_Exp).ToString();
        }else{
            // iLevel 0 with len 0 means exp is below the first threshold, which still takes the
            // two-value form.
            if (iLevel == 0 && len != 0) {
                StringBuilder sb2 = new StringBuilder();
                laber_exp.text = sb2.AppendFormat(TextClientInfo.GetIns.GetText("100027"), roleData.iRole_Exp).ToString();
            } else {
                StringBuilder sb2 = new StringBuilder();
                laber_exp.text = sb2.AppendFormat(TextClientInfo.GetIns.GetText("100028"), roleData.iRole_Exp, roleData.exp_List[iLevel]).ToString();
            }
        }
    }

    /// <summary>
    /// 设置
    /// 音乐,音效
    /// </summary>
    public void upKey_L() {
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_Steup_Steup");
    }

    /// <summary>
    /// 注销
    /// </summary>
    public void upKey_R() {
        // upKeyCance is passed as the warning layer's callback, so logout happens only when that
        // layer invokes it.
        CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100029"), WarningLayerID.Cancellation, new EventDelegate.Callback(upKeyCance));
    }

    private void upKeyCance() {
        // The SDK logout is skipped when no SDK instance exists, but CPermanentUI.DeletThis runs
        // in both branches.
        if (SDKInstance.Instance)
        {
            Debuger.Log("SDKInstance.Instance =! null");
            SDKInstance.Instance.CallFuntion_LoginOut();
            CPermanentUI.getPerInstance.DeletThis();
        }
        else
        {
            Debuger.Log("SDKInstance.Instance == null");
            CPermanentUI.getPerInstance.DeletThis();
        }
        Debuger.Log("开始执行注销");
    }
    #region 隐私政策按钮 使用规定按钮 用户协议按钮的点击函数
    /// <summary>
    /// 隐私政策按钮的点击函数
    /// </summary>
    public void privacyPolicyBtnOnClick()
    {
        // Each policy button opens a fixed page in the SDK's in-game browser and needs
        // SDKInstance.Instance to exist.
        SDKInstance.Instance.CallFuntion_GameBrowser( "http://www.publisher.example/en-us/zc/privacypolicy.shtml");
    }
    /// <summary>
    /// 使用规定按钮的点击函数
    /// </summary>
    public void useRegulationsBtnOnClick()
    {
        SDKInstance.Instance.CallFuntion_GameBrowser( "http://www.publisher.example/en-us/zc/termsofservice.shtml");
    }
    /// <summary>
    /// 用户协议按钮的点击函数
    /// </summary>
    public void UserContractBtnOnClick()
    {
        SDKInstance.Instance.CallFuntion_GameBrowser("http://game.publisher.example/contract.shtml");
    }
    #endregion
    void OnDestroy() {
        CPermanentUI.getPerInstance.iMain3DModID -= 1;
    }

    public UISprite spr_QQ;
    public UISprite sprTop_VIP;
    public UITexture texture_RoleTop;//icon
    public UILabel laber_name;//角色名称
    public UILabel laber_level;//等级
    public UILabel laber_exp;//经验

    public UILabel laber_jt;
    public UILabel laber_jtid;//紧急联系人ID
    public UISprite m_weixinIcon;
    public UISprite m_YoukeIcon;
}
