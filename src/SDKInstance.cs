/*
 * Bridges the game to native Android code. Many CallFuntion_ methods fetch the current activity
 * from com.unity3d.player.UnityPlayer and call a named Java method, sometimes passing fields
 * joined with '&'. The On... methods each take one string and, depending on the method, update
 * GameData or AttributeData, forward it to MessageManager by SendMessage, pass it to
 * callbackcfunc, or only log it. callbackcfunc is a single slot that every login, device-info,
 * notice, pay and member request overwrites, so a result reaches whichever callback was stored
 * last. Instance is set in Awake so other code can reach the component statically.
 */
using System;
using System.Text;
using UnityEngine;
using proto_file.game.dragon;

public class SDKInstance : MonoBehaviour
{
    /// <summary>
    /// Signature shared by every result callback; it receives the raw string given to an On...
    /// method.
    /// </summary>
    public delegate void CallFuntionBack(string str);

    //ios调用的SDKFruntion对象
    public static SDKInstance Instance;

    //SDK初始化的完成后回调
    public CallFuntionBack callbackcfunc;
    //公共的 --回调
    public CallFuntionBack callbackfuncCommon;

    /// <summary>
    /// Holds the raw device string from the last OnDeviceInfoNotify, even when parsing stops early.
    /// </summary>
    public string deviceInfostr;

    public string DeviceInfostr { get { return deviceInfostr; } }

    public GameObject DontDestroy;


    /// <summary>
    /// Holds the last share kind: "2" for invites, "1" for hearts, and "1&amp;" plus a field for
    /// photos. Only SharePhoto passes it to Java.
    /// </summary>
    private string ShareTag = string.Empty;
    private int noticeflag = 0;

    void Awake()
    {
        Debuger.Log("SDKInstance -- Awake--:");
        // The last Awake wins: a second instance replaces the static reference without destroying
        // the first.
        Instance = this;
    }
    /// <summary>
    ///  检查是否已安装
    /// </summary>
    public void CallFuntion_Installed() {
     
    }
    /// <summary>
    /// 从SDK 获取的 wx 是否绑定fb
    /// </summary>
    /// <param name="result"></param>
    public void OnWXInfoNotify(string result)
    {
        // Any value other than exactly "1", including null, clears IsLoginFb.
        if (result == "1") //代表登陆链接了fb
        {
            GameData.IsLoginFb = true;
        }
        else //代表没登陆链接fb
        {
            GameData.IsLoginFb = false;
        }      
        Debuger.Log(" 检查 login fb ----------------------------GameData.IsLoginFb---:" + GameData.IsLoginFb);     
    }

    //*********************************************
    //获取设备信息
    /// <summary>
    /// 获取设备信息
    /// </summary>
    /// <param name="func"></param>
    public void CallFuntion_DviceInfo(CallFuntionBack func) {
        Debuger.Log("SDKInstance -- CallFuntion_DviceInfo--:");
        // Only stores the callback and makes no native call; OnDeviceInfoNotify never invokes
        // callbackcfunc.
        callbackcfunc = func;      
    }
    //设备信息回调 每次调用只收到 1次回调
    public void OnDeviceInfoNotify(string result) {
        // Stored before validation, so DeviceInfostr keeps even a malformed string.
        deviceInfostr = result;
        Debuger.Log("SDKInstance -- OnDeviceInfoNotify--:"+result);

        proto_file.game.dragon.HardwareInfo mCo = new HardwareInfo();

        // Expects at least 14 ';'-separated fields. A shorter string returns before hardWareInfo
        // is cleared, so the previous entry stays in place.
        string[] str = result.Split(';');
        if (str.Length < 14)
        {
            return;
        }
        // hardWareInfo is cleared and then given exactly one entry for each parse that gets this
        // far.
        GameData.hardWareInfo.Clear();
        mCo.ClientVersion = str[0];
        mCo.SystemSoftware = str[1];
        mCo.SystemHardware = str[2];
        mCo.TelecomOper = str[3];
        mCo.Network = str[4];
        // Convert.ToInt32 throws FormatException on non-numeric text in fields 5, 6, 8 or 11, and
        // by then hardWareInfo has already been cleared.
        mCo.ScreenWidth = Convert.ToInt32(str[5]);
        mCo.ScreenHight = Convert.ToInt32(str[6]);
        mCo.Density = str[7];
        mCo.RegChannel = Convert.ToInt32(str[8]);
        mCo.UUID = str[9];
        mCo.CpuHardware = str[10];//cpu 
        mCo.Memory = Convert.ToInt32(str[11]);//内存
        // The GPU name and version come from Unity's SystemInfo and DeviceId comes from GameData,
        // not from the string; field 12 is not read.
        mCo.GLRender = SystemInfo.graphicsDeviceName;//显卡型号
        mCo.GLVersion = SystemInfo.graphicsDeviceVersion;//显卡版本号
        mCo.DeviceId = GameData.deviceID;
        mCo.LoginChannel = str[13];        
        GameData.hardWareInfo.Add(mCo);
    }

    /// <summary>
    /// 平台账号登陆检查票子验证
    /// </summary>
    public void CallFuntion_CheckToken(CallFuntionBack func)
    {
        Debuger.Log("SDKInstance -- CallFuntion_CheckToken -- 票据校验 --并测试传入方法CallFuntionBack--:"+this.callbackcfunc);

        // The callback is stored before the Java call, and OnLoginNotify forwards its result to
        // whichever callback is stored at that moment.
        callbackcfunc = func;

        // Each call builds a new AndroidJavaClass for UnityPlayer and reads its static
        // currentActivity; this is how Unity reaches the running Android activity.
        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        UnityMainActivity.Call("LoginWithLocalInfo");
    }

    /// <summary>
    /// 微信登陆
    /// </summary>
    /// <param name="func"></param>
    public void CallFuntion_WxLogin(CallFuntionBack func) {
        Debuger.Log("授权登陆 ");
        // Follows the same pattern as CheckToken but calls the Java method login; the null checks
        // only log.
        callbackcfunc = func;
        if (callbackcfunc != null)
        {
            Debuger.Log("SDKInstance -- CallFuntion_WxLogin -- callbackcfunc != null");
        }
        else
        {
            Debuger.Log("SDKInstance -- CallFuntion_WxLogin -- callbackcfunc == null");
        }

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        UnityMainActivity.Call("login");
    }

    /// <summary>
    /// QQ账户登陆
    /// </summary>
    /// <param name="func"></param>
    public void CallFuntion_QQLogin(CallFuntionBack func) {
        Debuger.Log("授权登陆 -- CallFuntion_QQLogin -----手q登陆");

        // Only stores the callback and logs; unlike the WeChat login, no Java method is called
        // here.
        callbackcfunc = func;
        if (callbackcfunc != null)
        {
            Debuger.Log("SDKInstance -- CallFuntion_QQLogin -- callbackcfunc != null");
        }
        else
        {
            Debuger.Log("SDKInstance -- CallFuntion_QQLogin -- callbackcfunc == null");
        }
    }

    /// <summary>
    /// 游客登陆
    /// </summary>
    /// <param name="func"></param>
    public void CallFuntion_GuestLogin(CallFuntionBack func)
    {
        Debuger.Log("授权登陆 -- CallFuntion_QQLogin -----游客登陆");

        // Stores the callback and logs without any native call, like the QQ login.
        callbackcfunc = func;
        if (callbackcfunc != null)
        {
            Debuger.Log("SDKInstance -- CCallFuntion_GuestLogin -- callbackcfunc != null");
        }
        else
        {
            Debuger.Log("SDKInstance -- CallFuntion_GuestLogin -- callbackcfunc == null");
        }
    }

    /// <summary>
    /// 获取信息签名
    /// </summary>
    /// <param name="result"></param>
    public void OnLoginNotify(string result)
    {
        // This logs str[1] and str[2] only when the result has at least three fields. Field 0 is
        // masked in the log.
        string[] str = result.Split(';');

        if (str.Length >= 3)
        {
            Debuger.Log("SDKInstance -- OnLoginNotify -- result -- sign -- " + "***" + "\n---timestamp :" + str[1] + "\n---userid:" + str[2]);
        }

        Debuger.Log("SDKInstance -- OnLoginNotify -- callbackcfunc" + callbackcfunc);

        // The whole result string, not the split fields, is passed to the callback whatever its
        // field count.
        if (callbackcfunc != null)
        {
            callbackcfunc(result);
        }
    }
    /// <summary>
    /// 点击获取公告的红点提示
    /// </summary>
    public void CallFuntion_GameNoticeData(CallFuntionBack func, int noticeId)
    {
        // Records only the notice id and the callback; the next result that uses callbackcfunc,
        // such as OnSDKCallBack or OnRollNoticeCallBack, fires it.
        noticeflag = noticeId;
        callbackcfunc = func;

        Debuger.Log("SDKInstance -- OnLoginNotify -- callbackcfunc" + callbackcfunc + "noticeId:" + noticeId);

    }
    /// <summary>
    /// 始终调用一次的方法
    /// </summary>
    /// <param name="noticeInfo"></param>
    public void OnSDKCallBack(string noticeInfo)
    {
        Debuger.Log("SDKInstance - -- OnSDKCallBack" + callbackcfunc);
        
        // Forwards the string unchanged to whichever request stored callbackcfunc last.
        if (callbackcfunc != null)
        {
            callbackcfunc(noticeInfo);
        }
    }
    /// <summary>
    /// 让公告提醒滚动
    /// </summary>
    /// <param name="noticeInfo"></param>
    public void OnRollNoticeCallBack(string noticeInfo)
    {
        Debuger.Log("SDKInstance -- OnLoginNotify -- OnRollNoticeCallBack" + noticeInfo);

        // Forwards the string the same way as OnSDKCallBack; only the log text differs.
        if (callbackcfunc != null)
        {
            callbackcfunc(noticeInfo);
        }
    }

    /// <summary>
    /// 打开系统浏览器
    /// </summary>
    /// <param name="url"></param>
    public void CallFuntion_GameBrowser(string url) {
        Debuger.Log("SDKInstance -- CallFuntion_GameBrowser --:" + url);

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        // Passes the URL unchanged as the single argument of showwebview.
        UnityMainActivity.Call("showwebview", url);
    }

    /// <summary>
    /// 打开系统中心
    /// </summary>
    /// <param name="pTag"></param>
    public void CallFuntion_CenterBrowser(int pTag)
    {
        Debuger.Log("SDKInstance -- CallFuntion_CenterBrowser --:" + pTag);
        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");
        // The tag is sent as its decimal string, so 3 becomes "3".
        UnityMainActivity.Call("openWebView", pTag.ToString());
    }

    /// <summary>
    /// 注销
    /// </summary>
    public void CallFuntion_LoginOut()
    {
        Debuger.Log("SDKInstance    ---   CallFuntion_LoginOut -- 客户端注销");
    }
    /// <summary>
    /// 邀请好友
    /// </summary>
    public void CallFuntion_QQandWXInviteFriends()
    {
        Debuger.Log("SDKInstance -- CallFuntion_InviteFriend --:好友邀请");

        // Marks the pending share as an invite with tag "2".
        ShareTag = "2";

        string openId = LoginAccount.LoginAccountSingle.Uid;

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        UnityMainActivity.Call("QQandWXInviteFriends");
    }
    /// <summary>
    /// 送心功能
    /// </summary>
    /// <param name="openId"></param>
    public void CallFuntion_QQandWXSendHeart(string openId)
    {
        Debuger.Log("SDKInstance -- CallFuntion_SendFriendHeart --:好友送心功能");

        ShareTag = "1";
        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        // The argument is a fixed prefix followed by '&' and then openId.
        UnityMainActivity.Call("sendHeart", "938793549490395&" + openId);
    }

    public void CallFunction_SharePhoto(string filepathl)
    {
        Debuger.Log("SDKInstance -- CallFunction_SharePhoto --filepathl:" + filepathl);

        // filepathl must hold at least three '&'-separated fields, or the indexing throws
        // IndexOutOfRangeException. For "a.png&x&5", ShareTag becomes "1&5" and sharePhoto
        // receives "a.png&1&5"; field 1 is dropped.
        ShareTag ="1&"+ filepathl.Split('&')[2];

        string realFeiLe = filepathl.Split('&')[0];

        Debug.Log("ShareTag-------:"+ ShareTag);
        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        UnityMainActivity.Call("sharePhoto", (realFeiLe + "&" + ShareTag));
    }

    /// <summary>
    /// 超越好友--在QQ微信平台的推送
    /// </summary>
    /// <param name="openId"></param>
    public void CallFunction_QQandWXBeyond(string openId)
    {
        Debuger.Log("SDKInstance -- CallFunction_QQandWXBeyond --:好友超越功能");
        // Only records the tag; no Java method is called.
        ShareTag = " 1&18";
    }
    /// <summary>
    /// 分享完成
    /// </summary>
    /// <param name="result"></param>
    public void OnShareNotify(string result) {
        ((MonoBehaviour)MessageManager.instance).gameObject.SendMessage("upSDKtoAttributeData", result, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 本地推送
    /// </summary>
    /// <param name="content"></param>
    public void CallFuntion_LocalNotication(string content)
    {
        Debuger.Log("SDKInstance -- CallFuntion_LocalNotication --:"+content);

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        UnityMainActivity.Call("messagepush", content);
    }

    /// <summary>
    /// 信鸽推送
    /// </summary>
    /// <param name="type"></param>
    public void CallFuntion_BirdPush(int type)
    {
        Debuger.Log("SDKInstance -- CallFuntion_BirdPush --:信鸽push");        
    }
    /// <summary>
    /// 支付功能一元购
    /// </summary>
    public void CallFuntion_Onebuy_Pay(CallFuntionBack fun) {

        Debuger.Log("SDKInstance -- CallFuntion_Recharge -- 一元购支付功能");

        // Unlike CallFuntion_Pay, this always uses recharge entry 13 and the fixed remark gd_yhlb.
        // Otherwise it builds the same seven-field '&' string.
        this.callbackcfunc = fun;

        string uid = LoginAccount.LoginAccountSingle.UId8888;
        string rloeID = AttributeData.GetIns.id.ToString();
        string serverId = GameData.selectedZone.id.ToString();
        string level = AttributeData.GetIns.useRoleData.iLevel.ToString();
        string rloeName = AttributeData.GetIns.playerName;
        string remark = "gd_yhlb";
        string google_id = AttributeData.GetIns.GetRechargeDic(13).google_id;

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        // The seven fields in order: UId8888, role id, zone id, role level, player name, remark,
        // google_id.
        string result = uid + "&" + rloeID + "&" + serverId + "&" + level + "&" + rloeName + "&" + remark + "&" + google_id;

        UnityMainActivity.Call("buyProduct", result);

        Debuger.Log("SDKInstance -- CallFuntion_Recharge --:" + result);
    }
    /// <summary>
    /// 支付功能
    /// </summary>
    public void CallFuntion_Pay(int payId,string remark,CallFuntionBack fun)
    {
        Debuger.Log("SDKInstance -- CallFuntion_Recharge --:支付功能");

        string pay_id = AttributeData.GetIns.GetRechargeDic(payId).pay_id;
        int num = AttributeData.GetIns.GetRechargeDic(payId).get_diamond;
        string diamondNum = num.ToString();
 
        Debuger.Log("SDKInstance -- CallFuntion_Recharge --:支付功能1------:" + pay_id);

        this.callbackcfunc = fun;

        string uid = LoginAccount.LoginAccountSingle.UId8888;
        string rloeID = AttributeData.GetIns.id.ToString();
        string serverId = GameData.selectedZone.id.ToString();
        string level = AttributeData.GetIns.useRoleData.iLevel.ToString();
        string rloeName = AttributeData.GetIns.playerName;
        // payId selects the recharge entry whose google_id is sent, and remark is passed through
        // as the sixth field.
        string google_id = AttributeData.GetIns.GetRechargeDic(payId).google_id;

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        string result = uid + "&" + rloeID + "&" + serverId + "&" + level + "&" + rloeName + "&" + remark + "&" + google_id;

        UnityMainActivity.Call("buyProduct", result);

        Debuger.Log("SDKInstance -- CallFuntion_Recharge --:" + result);
    }
    /// <summary>
    /// 支付功能 回调
    /// </summary>
    /// <param name="result"></param>
    public void OnPayNotify(string result) {
        Debuger.Log("SDKInstance -- OnPayNotify -- callbackcfunc" + this.callbackcfunc + "关于支付的回调 ---  是碰撞盒子消失 --: " + result);

        // Main input is re-enabled through upMainUseKey(true) before any callback runs. Then the
        // request's callbackcfunc and the standing callbackfuncCommon both receive the same
        // result; either may be null.
        CPermanentUI.getPerInstance.upMainUseKey(true);

        if (this.callbackcfunc != null)
        {
            this.callbackcfunc(result);
        }

        if (callbackfuncCommon != null) {
            callbackfuncCommon(result);
        }
    }
    /// <summary>
    /// 唤醒游戏
    /// </summary>
    /// <param name="result"></param>
    public void OnWakeupNotify(string result)
    {
        Debuger.Log("SDKInstance -- OnWakeupNotify -：" + result);
    }
    /// <summary>
    /// 平台检查是否装app的接口
    /// </summary>
    /// <param name="platform"></param>
    public void CallFunction_CheckPlatformInstalled(string platform) {
        Debuger.Log("SDKInstance -- CallFunction_CheckPlatformInstalled --:判断平台是否安装");

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        UnityMainActivity.Call("CheckPlatformInstalled", platform);
    }

    /// <summary>
    /// CheckPlatformInstalled
    /// </summary>
    /// <param name="result"></param>
    public void OnInstallNotify(string result) {
        // The result goes by SendMessage to ClientNotInstall on MessageManager's GameObject;
        // DontRequireReceiver means nothing fails if no component defines that method.
        Debuger.Log("SDKInstance -- OnInstallNotify --:"+result);
        ((MonoBehaviour)MessageManager.instance).gameObject.SendMessage("ClientNotInstall", result, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 滚动公告
    /// </summary>
    public void CallFuntion_RollNotice() {
        Debuger.Log("SDKInstance -- CallFuntion_RollNotice --:");
    }
    /// <summary>
    /// 滚动公告
    /// </summary>
    public void CallFuntion_HideRollNotice()
    {
        Debuger.Log("SDKInstance -- CallFuntion_HideRollNotice --:");
    }


    /// <summary>
    /// 打开QQ会员面板
    /// </summary>
    public void CallFunction_OpenQQMember(string str, CallFuntionBack fun) {

        Debuger.Log("SDKInstance -- CallFunction_OpenQQMember --:" + str + "&" + GameData.selectedZone.id + "&" + AttributeData.GetIns.qq_vip_end);

        // Only logs and stores the callback; OnQQMemberNotify later forwards its result to it.
        this.callbackcfunc = fun;
    }
    /// <summary>
    /// 创建浮空窗口
    /// </summary>
    public void CallFunction_CreatFlotView() {

    }
    /// <summary>
    ///  QQ开通会员支付回调
    /// </summary>
    /// <param name="result"></param>
    public void OnQQMemberNotify(string result) {
        Debuger.Log("SDKInstance -- OnQQMemberNotify -- callbackcfunc" + this.callbackcfunc + "开通会员的回调 --: " + result);

        if (this.callbackcfunc != null) {
            this.callbackcfunc(result);
        }
    }

    /// <summary>
    /// URL转码
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string CallFuntion_UrlEncode(string str) {
        // Percent-encodes every UTF-8 byte, letters and digits included, as two lowercase hex
        // digits, so "A" becomes "%41" and "é" becomes "%c3%a9". A null str makes GetBytes throw
        // ArgumentNullException.
        StringBuilder result = new StringBuilder();
        byte[] data = Encoding.UTF8.GetBytes(str);
        for (int i = 0; i < data.Length; i++) {
            result.Append("%" + Convert.ToString(data[i], 16).PadLeft(2, '0'));
        }
        return result.ToString();
    }
    /// <summary>
    /// 不同平台登陆
    /// </summary>
    /// <param name="result"></param>
    public void DiffLoginNotity(string result) {
        Debuger.Log("SDKInstance -- DiffLoginNotity --:" + result);
        // Any result, whatever its content, triggers a full game and SDK logout.
        GameLogic.GameLogoutAndSDKLogout();
    }

    /// <summary>
    /// 唤醒调用
    /// </summary>
    /// <param name="message"></param>
    public void WXWeakupNotify(string message)
    {
        // Only "1" sets weixin_vip; any other message leaves it unchanged.
        if(message == "1")
        {
            Debug.Log("SDKInstance -- WXWeakupNotify --:" + message);
            AttributeData.GetIns.weixin_vip=1;
        }
    }
    public void CallFunction_weixinVip(string result)
    {
        // Sets weixin_vip to 1 whatever result holds.
        AttributeData.GetIns.weixin_vip = 1;
    }
    /// <summary>
    /// 创建浮空窗口
    /// </summary>
    public void CallFunction_ShowFloatBtnView()
    {
        Debuger.Log("SDKInstance -- CallFunction_ShowFloatBtnView");

        string zoneID = GameData.selectedZone.id.ToString();
        string roleId = AttributeData.GetIns.id.ToString();
        string openId = LoginAccount.LoginAccountSingle.UId8888;
        string level = AttributeData.GetIns.useRoleData.iLevel.ToString();
        string rloeName = AttributeData.GetIns.playerName;

        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");

        // The argument order differs from payment: zone id, role id, level, UId8888, then player
        // name.
        UnityMainActivity.Call("creatFloatView", zoneID + "&" + roleId + "&" + level + "&" + openId + "&" + rloeName); 
    }
    /// <summary>
    /// 隐藏浮空窗口
    /// </summary>
    public void CallFunction_HiddenFloatBtnView()
    {
        Debuger.Log("SDKInstance -- CallFunction_HiddenFloatBtnView");
        var UnityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var UnityMainActivity = UnityActivity.GetStatic<AndroidJavaObject>("currentActivity");
        UnityMainActivity.Call("hideFloatView");
        Debuger.Log("SDKInstance -- CallFunction_HiddenFloatBtnView1111111");
    }
}
