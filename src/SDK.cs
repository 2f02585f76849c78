/*
 * Exposes native iOS plugin functions to C# as static calls. Each private extern is bound with
 * DllImport("__Internal") to a symbol linked into the app binary, and each public CallFuntion_IOS_
 * method forwards its arguments to one of them unchanged. Most wrappers skip the native call when
 * Application.platform is OSXEditor, while nine call straight through with no platform check. The
 * two photo-sharing wrappers capture a screenshot first and defer the native send through a
 * coroutine on SDKInstance.Instance. Every native entry returns void, so nothing comes back
 * through these methods.
 */
using UnityEngine;

/// <summary>
/// Has no fields, so the wrappers keep no state of their own between calls and need no instance.
/// </summary>
public class SDK {
	#region IOS

	// 本机设备信息
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _DviceInfo();
	// 安装微信
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _InstallWx();
	// 微信服务器验证token的有效性
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _checkToken();

	/******登录相关******/
	// 微信登录
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _WxLogin();
	// QQ 登录
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _QQLogin();
	// 游客登录
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _GuestLogin();

	/******OpenSDK******/
	// 游戏公告
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _GetGameNotice(int NoticeId);
	// 应用游戏论坛
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _GameBrowser(string urlString);
	// 退出登录
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _LoginOut();
	// 发送邀请好友
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _InviteFriend(string openId);
	// 赠送体力值
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendFriendHeart(string openId,string code);
	// 提交截图到相册
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SharePhoto(string filepathl);
	// 界面跳转
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _QQandWXBeyond(string servercode, string roleId);
	// 启动本地推送
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _LocalNotication(string content);
	// 异鸟推送
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _BirdPush(int type);
	// 充值
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _Recharge(string index, string zone, string roleid, string userid, string lv, string remark);
	// 消息置顶
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _ShowScrollNotice ();
	/// <summary>
	/// Takes no arguments, like its show counterpart above, so only the pairing of calls decides
	/// what is shown.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _HideScrollNotice ();

	/******WXSDK******/
	// 微信个人信息
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _WXPlayerInfo ();
	// 微信好友的信息
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _WXPlayerFriendsInfo ();
	// 分享到微信
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToWXClint(string title, string desc, int pTag);
	// 微信 游戏邀请好友
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToWXGameFriend(string openId, string title, string desc,string mediaId,string extinfo, int gameTag, string extMsdkInfo);
	// 发送图片到微信  type（ 0聊天界面或会话  1朋友圈  2收藏），mediaTag 游戏Tag， messageAction （MSG_INVITE邀请   MSG_SHARE 分享）
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToWXWithPhoto(int type, int mediaTag, int  messageAction);
	// 微信分享网页
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToWXWithUrl(string url, string title, string desc);
	// 用wxtoken刷新token
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _RefreshWXToken();

	/******qq******/
	// 获取qq的个人信息
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _qqPlayerInfo ();
	// 获取qq好友的游戏信息
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _qqPlayerFriendsInfo ();
	// 分享到QQ
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToQQClint(int type,string title, string desc);
	// 发送游戏邀请回复
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToQQGameFriend(int act,string openid, string title, string summary,string targetUrl,
		string imgUrl, string previewText, int gameTag, string extInfo);
	// 发送图片
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _SendToQQWithPhoto( int type);

	/******游戏论坛******/
	// 進入游戏中心
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _GameCenter(int type);
	// 游戏礼包
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _GameNotice(int type,int scene);

	/******玩家反馈******/
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _PlayerFeedBack (string text);

	/******附近的人******/
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _GetNearbyPersonInfo ();
	/// <summary>
	/// The three location entry points pass no data from C#; any location values are handled
	/// entirely behind the native call.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _CleanLocation ();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _ReportLocationInfo ();
	/// <summary>
	/// All three identifiers cross as strings, so numeric server codes or role ids must be
	/// formatted by the caller.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _ShowFloatBtnView (string serverCode, string roleid, string roleName); //  悬浮小球
	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _HiddenFloatBtnView (); //  隐藏悬浮小球
	#endregion

	// The SDK's own object runs the wait, so a native send comes after the screenshot file is written.
	private static void AfterCapture (System.Action send) {
		// The coroutine is owned by SDKInstance.Instance, so in Unity it stops if that object is
		// disabled or destroyed before it finishes, and the send then never happens.
		SDKInstance.Instance.StartCoroutine(WaitForCapture(send));
	}

	/// <summary>
	/// Waits past the end of the current frame and one more frame, then runs the deferred native
	/// call exactly once.
	/// </summary>
	private static System.Collections.IEnumerator WaitForCapture (System.Action send) {
		// Resumes after the current frame has rendered, which is when Unity performs a
		// CaptureScreenshot requested during that frame.
		yield return new WaitForEndOfFrame();
		// Skips one further frame so the screenshot write has an extra frame to finish before the
		// native side is called.
		yield return null;
		// The delegate closed over the caller's arguments, so the values passed to the public
		// wrapper are the ones sent.
		send();
	}

	#region // 本机设备信息
	public static void CallFuntion_IOS_DviceInfo () {
		// Only the macOS editor is excluded; on a device, and in any other editor, the native
		// symbol is called.
		if(Application.platform != RuntimePlatform.OSXEditor) {
			_DviceInfo ();
		}

	}
	#endregion

	#region      安装微信
	public static void CallFuntion_IOS_InstalledWx () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_InstallWx ();
		}

	}
	#endregion

	#region  微信服务器验证token的有效性
	public static void CallFuntion_IOS_CheckToken () {
		// Logs once before and once inside the guard, so the log shows whether the native call was
		// actually reached.
		Debuger.Log("CallFuntion_IOS_CheckToken();");
		if (Application.platform != RuntimePlatform.OSXEditor) {
			Debuger.Log("_checkToken();");
			_checkToken();
		}
	}
	#endregion


	////////////////////////
	//
	//
	//  登录相关
	//
	//
	////////////////////////

	#region  微信登录
	public static void CallFuntion_IOS_WxLogin () {
		if(Application.platform != RuntimePlatform.OSXEditor) {
			_WxLogin ();
		}
	}
	#endregion

	#region  QQ 登录
	public static void CallFuntion_IOS_QQLogin () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_QQLogin ();
		}
	}
	#endregion

	#region  游客登录
	public static void CallFuntion_IOS_GuestLogin () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_GuestLogin ();
		}
	}
	#endregion


	////////////////////////
	//
	//
	//  OpenSDK  
	//
	//
	////////////////////////

	#region  游戏公告
	public static void CallFuntion_IOS_GetGameNotice (int NoticeId) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_GetGameNotice (NoticeId);
		}
	}
	#endregion

	#region // 应用游戏论坛
	public static void CallFuntion_IOS_GameBrowser (string url) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_GameBrowser (url);
		}
	}
	#endregion

	#region//退出登录
	/// <summary>
	/// Guarded like the login calls, so logging out in the macOS editor is a no-op.
	/// </summary>
	public static void CallFuntion_IOS_LoginOut () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_LoginOut ();
		}
	}
	#endregion

	#region  //发送邀请好友
	public static void CallFuntion_IOS_InviteFriend (string openId) {
		 // No platform check here: the native symbol is called on every platform, including the
		 // macOS editor.
		 _InviteFriend (openId);
	}
	#endregion

	#region//新版赠送体力值
	public static void CallFuntion_IOS_SendFriendHeart(string openId, string code) {
		// Also unguarded; both strings go to the native side as given, with no null or empty
		// check.
		_SendFriendHeart(openId, code);
	}
	#endregion

	#region  提交截图到相册
	public static void CallFuntion_IOS_SharePhoto (string filepathl) {
		// Passes the caller's path unchanged; unlike the photo-share wrappers, this one does not
		// take a screenshot itself.
		_SharePhoto (filepathl);
	}
	#endregion

	#region  界面跳转  to  指向
	// 根据游戏内关键信息，直接把用户拉取到指定页面，如活动界面
	public static void CallFuntion_IOS_QQandWXBeyond(string servercode, string roleId) {
		// Unguarded; the server code and role id are forwarded as strings with no validation.
		_QQandWXBeyond(servercode, roleId);
	}
#endregion

	#region  启动本地推送
	public static void CallFuntion_IOS_LocalNotication(string content) {
		// Unguarded; the content string is handed to the native side as it is.
		_LocalNotication(content);
	}
	#endregion

	#region  异鸟推送   1 告訴原生服 開啟推送
	public static void CallFuntion_IOS_BirdPush(int type) {
		// Unguarded; the int is passed through unchanged, with no range check on this side.
		_BirdPush(type);
	}
	#endregion


	#region  充值
	// 充值
	public static void CallFuntion_IOS_Recharge(string index, string zone, string roleid, string userid, string lv, string remark) {
		// All six values cross as strings, including the level, so the caller must format numbers
		// before calling; nothing here checks for empty or null values.
		_Recharge(index, zone, roleid, userid, lv, remark);
	}
	#endregion

	#region  显示置顶

	/// <summary>
	/// Unguarded, like its hide counterpart below, so it calls native code even in the editor.
	/// </summary>
	public static void CallFuntion_IOS_ShowScrollNotice() {
		_ShowScrollNotice();
	}

	#endregion

	#region  取消置顶

	public static void CallFuntion_IOS_HideScrollNotice() {
		_HideScrollNotice();
	}
	#endregion



	////////////////////////
	//
	//
	//  WXSDK  
	//
	//
	////////////////////////

	#region    微信个人信息
	public static void CallFuntion_IOS_WXPlayerInfo () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_WXPlayerInfo ();
		}
	}
	#endregion

	#region  微信好友的信息
	public static void CallFuntion_IOS_WXPlayerFriendsInfo () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_WXPlayerFriendsInfo ();
		}
	}
	#endregion

	#region  分享到微信
	public static void CallFuntion_IOS_SendToWXClint (string ptitle, string pdesc, int pTag) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// The tag int is forwarded unchanged together with the title and description.
			_SendToWXClint (ptitle, pdesc,pTag);
		}
	}
	#endregion

	#region  微信 游戏邀请好友
	public static void CallFuntion_IOS_SendToWXGameFriend (string openId, string title, string desc,string mediaId,string extinfo, int gameTag, string extMsdkInfo) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Seven values are forwarded in the same order the extern declares them; reordering
			// either list would silently swap strings.
			_SendToWXGameFriend (openId, title, desc,mediaId,extinfo,gameTag,extMsdkInfo);
		}
	}
	#endregion

	#region  发送图片到微信  type（ 0聊天界面或会话  1朋友圈  2收藏），mediaTag 游戏Tag， messageAction （MSG_INVITE邀请   MSG_SHARE 分享）
	public static void CallFuntion_IOS_SendToWXWithPhoto (int type, int mediaTag, int  messageAction) {
		// The capture is requested before the platform check, so it also runs in the macOS editor
		// even though the send is skipped there. Application.CaptureScreenshot only schedules the
		// capture for the end of the frame, so sending at once would reach native code before the
		// file exists.
		Application.CaptureScreenshot("Screenshot.png");
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// The lambda keeps type, mediaTag and messageAction, so a call with (1, t, a) sends 1,
			// t and a once the wait finishes, not in this frame.
			AfterCapture(() => _SendToWXWithPhoto (type, mediaTag, messageAction));
		}
	}
	#endregion

	#region  微信分享网页
	public static void CallFuntion_IOS_SendToWXWithUrl (string url,string title, string desc) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_SendToWXWithUrl (url, title, desc);
		}
	}
	#endregion

	#region  用wxtoken刷新token
	public static void CallFuntion_IOS_RefreshWXToken () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Takes no arguments; the refresh works entirely with whatever state the native side
			// holds.
			_RefreshWXToken ();
		}
	}
	#endregion

	////////////////////////
	//
	//
	//  QQSDK  
	//
	//
	////////////////////////

	#region  获取qq的个人信息
	public static void CallFuntion_IOS_qqPlayerInfo () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_qqPlayerInfo ();
		}
	}
	#endregion

	#region  获取qq好友的游戏信息
	public static void CallFuntion_IOS_qqPlayerFriendsInfo () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_qqPlayerFriendsInfo ();
		}
	}
	#endregion

	#region  分享到QQ
	public static void CallFuntion_IOS_SendToQQClint (int type,string title, string desc) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// The type int goes first, matching the extern's parameter order.
			_SendToQQClint (type,title, desc);
		}
	}
	#endregion

	#region 游戏邀请好友 和 回复
	public static void CallFuntion_IOS_SendToQQGameFriend(int act,string openid, string title, string summary,string targetUrl,
		string imgUrl, string previewText, int gameTag, string extInfo) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Nine values are forwarded in the extern's order; act and gameTag are the only ints.
			_SendToQQGameFriend(act,openid, title, summary,targetUrl,imgUrl,previewText,gameTag,extInfo);
		}
	}
	#endregion

	#region  发送图片
	public static void CallFuntion_IOS_SendToQQWithPhoto (int type) {
		// Uses the same fixed file name as the WeChat photo share, so each capture replaces the
		// previous file.
		Application.CaptureScreenshot ("Screenshot.png");
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Deferred the same way as the WeChat photo send, so the native call runs after end of
			// frame plus one more frame.
			AfterCapture(() => _SendToQQWithPhoto (type));
		}
	}
	#endregion

	////////////////////////
	//
	//
	//  游戏论坛  
	//
	//
	////////////////////////

	#region//進入游戏中心 type   //   0 第一个为公告 1 第二个 2 第三个 3 第四个
	public static void CallFuntion_IOS_GameCenter (int type) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_GameCenter (type);
		}
	}
	#endregion


	#region  游戏礼包  此接口具备在领取游戏礼包以及在游戏论坛中领取游戏礼包的功能
	public static void CallFuntion_IOS_GameNotice (int type,int scene) {  // type  游戏礼包为7
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Both ints pass through unchanged; no check on this side limits type or scene.
			_GameNotice (type,scene);
		}
	}
	#endregion


	////////////////////////
	//
	//
	//  玩家反馈 
	//
	//
	////////////////////////

	#region  玩家反馈
	public static void CallFuntion_IOS_PlayerFeedBack (string text) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// The feedback text is forwarded as given, with no length or empty-string check.
			_PlayerFeedBack (text);
		}
	}
	#endregion

	////////////////////////
	//
	//
	//  附近的人 
	//
	//
	////////////////////////
	#region  微信取附近的人
	public static void CallFuntion_IOS_GetNearbyPersonInfo () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Requests nearby-person data with no arguments.
			_GetNearbyPersonInfo ();
		}
	}
	#endregion

	#region  清除地理位置
	public static void CallFuntion_IOS_CleanLocation () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Clears location data with no arguments.
			_CleanLocation ();
		}
	}
	#endregion

	#region  上报地理位置信息 需要微信登录
	public static void CallFuntion_IOS_ReportLocationInfo () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_ReportLocationInfo ();
		}
	}
	#endregion

	#region // 悬浮小球
	public static void CallFuntion_IOS_ShowFloatBtnView (string serverCode, string roleid, string roleName) {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Shows the floating button with the caller's server code, role id and role name.
			_ShowFloatBtnView(serverCode, roleid, roleName);
		}
	}
	#endregion

	#region  隐藏悬浮小球
	public static void CallFuntion_IOS_HiddenFloatBtnView () {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			// Takes no arguments, so it does not need the values that were used to show the
			// button.
			_HiddenFloatBtnView();
		}
	}
	#endregion
}
