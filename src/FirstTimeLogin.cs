/*
 * Drives the login scene through a fixed chain of steps held in CurrentStatus. The chain runs
 * platform sign-in, the server status JSON, the version check, the asset bundle download, client
 * data, the notice, server selection and the socket connection, and ends with the role-list
 * request. RunStatusMethod starts the step for the current state. When a step ends, whether
 * directly or from a callback, dialog button or polling coroutine, it calls PushStatus, which
 * moves to the next state and runs it. Results go into static GameData fields and PlayerPrefs for
 * later steps, and other objects reach this component through the static instance set in Awake.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class FirstTimeLogin : MonoBehaviour
{
	public FirstTimeLogin()
	{

	}

	/// <summary>
	/// The declaration order is not the run order; only the switch in PushStatus decides which
	/// state follows which.
	/// </summary>
	public enum InitLoginState
	{
		InitLocalData,
		InitNewsNotice,
		CheckServerState,
		CheckVersion,
		CheckSuccess,
		CheckFail,
		ConnectServer,
		InitAssetBundle,
		InitClientData,
		GameStart,
		PlatformLgoin,
		SendLoginMsg,
		SelectServer,
		InnerAccount,
	}

	InitLoginState _currentStatus;
	/// <summary>
	/// Every assignment adds one to loginProcess, including setting the same state again, so that
	/// field counts state changes rather than holding a fraction; Start resets it to 0 just before
	/// the first assignment.
	/// </summary>
	InitLoginState CurrentStatus {
		set {
			_currentStatus = value;
			loginProcess += 1;
		}
		get {
			return _currentStatus;
		}
	}

	public GameObject downSlider;
	float loginProcess;

    [SerializeField]
    private DownDBSceneManager downDB;
    /// <summary>
    /// Taken from this same GameObject in Start; if it is absent, InitLocalDataStart only logs and
    /// the chain stops at that step.
    /// </summary>
    private DownloadWebFile downloadfile;
    public static FirstTimeLogin instance;

    private static bool connectSuccess;

    /// <summary>
    /// Publishes this component as the static instance and hides the download slider until the
    /// asset bundle step shows it again; it also caps the frame rate at 35 and resets the time
    /// scale to 1.
    /// </summary>
    void Awake()
    {
        instance = this;
        downSlider.SetActive(false);
        Application.targetFrameRate = 35;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// The Escape quit dialog is only offered once the chain has reached GameStart, and any open
    /// web view is force-closed before it is shown.
    /// </summary>
    void Update()
    {
        if (CurrentStatus != InitLoginState.GameStart)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            WebViewTest.Singleton.forceCloseWebview();
            MessageManager.instance.MessageBox("系統提示", "確定退出遊戲？", "確定", "取消", () => { Application.Quit(); }, null);
        }
    }

    /// <summary>
    /// Runs as a coroutine and waits one frame first. The hardware check runs at most once per
    /// session, guarded by GameData.CapacityCheckPassed, and only when at least one hardware info
    /// entry exists.
    /// </summary>
    IEnumerator Start()
    {
        yield return null;

        if (!GameData.CapacityCheckPassed && GameData.hardWareInfo.Count > 0)
        {
            // A matching system hardware string opens a dialog whose only button reopens the same
            // dialog; CapacityCheckPassed is still set below and Start goes on with the login
            // chain.
            if ("MI PAD" == GameData.hardWareInfo[0].SystemHardware)
            {
                Debuger.Log("The heardware is MI PAD!!");
                DontSuportHardware();
            }
            else if (PlayerPrefs.HasKey("IsSetQuality"))
            {
                Debuger.Log("Has SetQuality: isHighQuality=" + GameData.isHighQuality);
                // A stored useSetPP of "0" selects low quality; any other value, including an
                // empty string for a missing key, selects high.
                if (PlayerPrefs.GetString("useSetPP") == "0")
                {
                    GameData.isHighQuality = false;
                }
                else
                {
                    GameData.isHighQuality = true;
                }
            }
            else
            {
                // Both keys are written before the check, so this branch runs only on the first
                // launch, with useSetPP starting at high quality.
                PlayerPrefs.SetString("IsSetQuality", "1");
                PlayerPrefs.SetString("useSetPP", "1");
                // CpuHardware is split on '*' and its second part parsed as the core count, so
                // "x*4" gives 4, while a string without '*' throws; Memory is divided by 1024
                // twice, so 4194304 becomes 4, and memTotal is only logged.
                string[] strCpu = GameData.hardWareInfo[0].CpuHardware.Split('*');
                int cpuNum = int.Parse(strCpu[1]);
                int memTotal = GameData.hardWareInfo[0].Memory / 1024 / 1024;
                Debuger.Log("SetQuality: cpuNum=" + cpuNum + ", memTotal=" + memTotal);
                // Only a single-core result gets the prompt: confirming sets low quality and
                // cancelling sets high.
                if (cpuNum == 1)
                {
                    MessageManager.instance.MessageBox("系統提示", "您的手机配置较低，建议关闭画质增强模式", "確定", "取消", () => { GameLogic.PlayerSettings_SetQuality_Low(); }, () => { GameLogic.PlayerSettings_SetQuality_Heigh(); });
                }
            }

            GameData.CapacityCheckPassed = true;
        }

        Debuger.Log(GameData.localDataUrl);
        downloadfile = gameObject.GetComponent<DownloadWebFile>();
        loginProcess = 0;
        // The chain always begins at the platform login step, and this assignment makes
        // loginProcess 1 through the setter.
        CurrentStatus = InitLoginState.PlatformLgoin;
        RunStatusMethod();


        BGMPlayer.instance.PlayLoginMusic();
        // A stored positive LoginForbidTime is passed to GameLogic.ForbidLogin; 0 or a missing key
        // does nothing.
        int sec = PlayerPrefs.GetInt("LoginForbidTime", 0);
        if (sec > 0) GameLogic.ForbidLogin(sec);

    }

    /// <summary>
    /// The dialog's only button calls this method again, so the dialog comes back each time it is
    /// confirmed.
    /// </summary>
    void DontSuportHardware()
    {
        MessageManager.instance.MessageBox("系統提示", "本游戏暂不支持 android pad 请耐心等待~", "確定", () => { DontSuportHardware(); });
    }

    /// <summary>
    /// Steps that finish at once call PushStatus, which calls back here, so several steps can run
    /// nested inside one call; states without a case here only log.
    /// </summary>
    void RunStatusMethod()
    {
        Debug.Log("RunStatusMethod: " + "RunTime" + System.DateTime.Now.ToString("hh:mm:ss") + "  _______  " + CurrentStatus);
        switch (CurrentStatus)
        {
            case InitLoginState.PlatformLgoin:
                PlatformLgoinStart();
                break;
            case InitLoginState.InitLocalData:
                InitLocalDataStart();
                break;
            case InitLoginState.CheckVersion:
                CheckVersion();
                break;
            case InitLoginState.CheckServerState:
                CheckServerState();
                break;
            case InitLoginState.InitAssetBundle:
                InitAssestBundleDataStart();
                break;
            case InitLoginState.InitClientData:
                InitClientGameDataStart();
                break;
            case InitLoginState.InitNewsNotice:
                InitNewsDataStart();
                break;
            case InitLoginState.SelectServer:
                ShowServerListUI();
                break;
            case InitLoginState.ConnectServer:
                ConnectServerStart();
                break;
            case InitLoginState.GameStart:
                GameStart();
                break;
            case InitLoginState.SendLoginMsg:
                SendLoginMsgStart();
                break;
        }
    }

    /// <summary>
    /// Advances one state and runs the new step right away. GameStart and SendLoginMsg have no
    /// successor, so calling this there reruns the same step without touching loginProcess; at
    /// GameStart that sends the role-list request again.
    /// </summary>
    public void PushStatus()
    {
        Debuger.Log("PushStatusMethod: " + CurrentStatus);
        switch (CurrentStatus)
        {
            case InitLoginState.PlatformLgoin:
                CurrentStatus = InitLoginState.InitLocalData;
                break;
            case InitLoginState.InitLocalData:
                CurrentStatus = InitLoginState.CheckVersion;
                break;
            case InitLoginState.CheckVersion:
                CurrentStatus = InitLoginState.CheckServerState;
                break;
            case InitLoginState.CheckServerState:
                CurrentStatus = InitLoginState.InitAssetBundle;
                break;
            case InitLoginState.InitAssetBundle:
                CurrentStatus = InitLoginState.InitClientData;
                break;
            case InitLoginState.InitClientData:
                CurrentStatus = InitLoginState.InitNewsNotice;
                break;
            case InitLoginState.InitNewsNotice:
                CurrentStatus = InitLoginState.SelectServer;
                break;
            case InitLoginState.SelectServer:
                CurrentStatus = InitLoginState.ConnectServer;
                break;
            case InitLoginState.ConnectServer:
                CurrentStatus = InitLoginState.GameStart;
                break;
            case InitLoginState.GameStart:
                break;
            case InitLoginState.SendLoginMsg:
                break;
        }
        RunStatusMethod();
    }

    /// <summary>
    /// Skips platform sign-in by setting platform "2" and jumping to the local data step, though
    /// InitLocalDataStart then overwrites platform with "1".
    /// </summary>
    void TestLogin()
    {
        GameData.platform = "2";
        CurrentStatus = InitLoginState.InitLocalData;
        RunStatusMethod();
    }

    /// <summary>
    /// Only shows the login buttons; the chain waits at this state until a login callback or
    /// OnAccountLoginOK calls PushStatus.
    /// </summary>
    void PlatformLgoinStart()
    {
        LoginUIMaster.instance.loginPanel.ShowQQWXBtn();
    }

    void SDK_GetToken()
    {
        SDKInstance.Instance.CallFuntion_CheckToken(this.CallBack_CheckSDKToken);
    }

    //回调;
    public void CallBack_CheckSDKToken(string LoginCallBackStr)
    {
        // A null result is ignored, as is one with fewer than three ';'-separated parts; in both
        // cases the chain stays where it is.
        if (LoginCallBackStr != null)
        {//不为空;
            Debuger.Log("FirsTimeLogin---------------CheckTokenCallBack----------------" + LoginCallBackStr);
            string[] _LoginAccountStr = LoginCallBackStr.Split(';');
            if (_LoginAccountStr.Length < 3) return;
            // The first three parts go to the LoginAccount constructor, and its remaining
            // arguments are zeros and empty strings.
            LoginAccount _LoginAccount = new LoginAccount(_LoginAccountStr[0], _LoginAccountStr[1], _LoginAccountStr[2], 0, 0, 0, "", "", "", "", "", "");
            //接收平台登录;
            GameData.platform = "1";
            if (LoginUIMaster.instance)
                LoginUIMaster.instance.loginPanel.HideQQWXBtn();
            // When the state is still PlatformLgoin, this moves the chain on to the local data
            // download.
            PushStatus();
        }
    }

    /// <summary>
    /// QQSDKLogin, WXSDKLogin and YKSDKLogin all hand CallBack_CheckSDKToken to the SDK as their
    /// completion handler.
    /// </summary>
    public void QQSDKLogin()
    {
        SDKInstance.Instance.CallFuntion_QQLogin(this.CallBack_CheckSDKToken);
    }

    public void WXSDKLogin()
    {
        SDKInstance.Instance.CallFuntion_WxLogin(this.CallBack_CheckSDKToken);
    }

    public void YKSDKLogin()
    {
        SDKInstance.Instance.CallFuntion_GuestLogin(this.CallBack_CheckSDKToken);
    }

    /// <summary>
    /// Sends the role-list request directly, as GameStart does, without changing the state.
    /// </summary>
    public void ShowStartButton()
    {
        SDK_Login();
    }

    public void OnSDKLoginOK()
    {

    }

    /// <summary>
    /// Appends a query of fixed values plus UId8888 straight onto GameData.localDataUrl with no
    /// separator, so that URL must supply one; GetStringFromWWW receives the response.
    /// </summary>
    void InitLocalDataStart()
    {
        if (downloadfile)
        {
            // Overwrites any platform set before this step, including the "2" from TestLogin.
            GameData.platform = "1";
            string urlstr =
                "platform=" + GameData.platform +
                "&os=1" +
                "&channel=1" +
                "&client_version=2.2.25" +
                "&openid=" + LoginAccount.LoginAccountSingle.UId8888;
            Debuger.Log(GameData.localDataUrl + urlstr);
            downloadfile.StartDownload(GameData.localDataUrl + urlstr, GetStringFromWWW);
        }
        else
        {
            Debuger.Log("downloadfile not exist, can not download localdata.csv");
        }
    }

    void GetStringFromWWW(WWW www)
    {
        InitLocalDataOver(www.text);
    }

    /// <summary>
    /// Parses the status JSON into GameData and PlayerPrefs, fills the zone list, picks a default
    /// server, merges level info, then advances. JSON numbers arrive as double, hence the
    /// (Int32)(double) casts; a missing key or an unexpected type throws, and the chain then never
    /// advances.
    /// </summary>
    void InitLocalDataOver(string str)
    {
        Hashtable HTTable = MiniJsonExtensions.hashtableFromJson(str);
        Hashtable zones = (Hashtable)HTTable["zones"];
        string dataversion = (string)HTTable["dataversion"];
        PlayerPrefs.SetString("DataVersionInCatche", dataversion);

        UILabel versionLabel = GameObject.Find("VersionLabel").GetComponent<UILabel>();
        if (versionLabel)
        {
            // Joins the fixed client version to the data version, so a data version of "17" shows
            // as "2.2.25-17".
            versionLabel.text = "2.2.25-" + dataversion;
        }

        GameData.AssetbundleUrl = (string)HTTable["datadir"];
        // The bundle base becomes datadir/dataversion/android/, e.g. "cdn/res" and "17" give
        // "cdn/res/17/android/"; it is saved as UrlPrefix, which
        // GameStartDataDownloadManager.OtherDBUrl reads.
        GameData.AssetbundleUrl = GameData.AssetbundleUrl + "/" + dataversion + "/android/";
        PlayerPrefs.SetString("UrlPrefix", GameData.AssetbundleUrl);
        GameData.svrVersion = (string)HTTable["client_version"];
        // CheckVersion and OnApplicationPause treat 2 as a forced update, 1 as an optional one and
        // any other value as none.
        GameData.clientUpdateState = (Int32)(double)HTTable["update"];
        GameData.clientUpdateUrl = (string)HTTable["updateurl"];
        Int32 serverloginlast = (Int32)(double)HTTable["last_zone_id"];
        PlayerPrefs.SetInt("serverloginlast", serverloginlast);
        GameData.ServerLastLogin = serverloginlast;

        // Cleared first because Dictionary.Add below throws on a key that is already present.
        GameData.barInfoList.Clear();
        ServerList_ServerBarInfo info = null;
        Hashtable levelinfo = (Hashtable)HTTable["level_info"];

        GameData.server_notice_url = (string)HTTable["server_notice_url"];
        GameData.active_notice_url = (string)HTTable["activity_notice_url"];
        Debuger.Log("server_notice_url==" + GameData.server_notice_url + "------------active_notice_url==" + GameData.active_notice_url);
        foreach (string key in zones.Keys)
        {
            info = new ServerList_ServerBarInfo((Hashtable)zones[key]);
            // Zone keys are JSON object keys parsed to int, so a non-numeric key throws.
            GameData.barInfoList.Add(int.Parse(key), info);
          
        }


        // The last-login zone is kept when it is listed with a non-zero status, but that path sets
        // only serverid, not the address or port. Status 0, or no last zone, falls back to
        // recommend_id. A last zone that is missing from the list leaves serverid, SocketAddress
        // and SocketPort as they were.
        if (GameData.ServerLastLogin != 0)
        {
            if (GameData.barInfoList.ContainsKey(GameData.ServerLastLogin))
            {
                if (GameData.barInfoList[GameData.ServerLastLogin].status != 0)
                {
                    GameData.serverid = GameData.ServerLastLogin;
                }
                else
                {
                    Int32 recommend_id = (Int32)(double)HTTable["recommend_id"];
                    SetAddressInfo(recommend_id);
                }
            }
        }
        else
        {
            Int32 recommend_id = (Int32)(double)HTTable["recommend_id"];
            SetAddressInfo(recommend_id);
        }

        //装配等级信息;
        foreach (DictionaryEntry kvp in levelinfo)
        {
            // Level entries for zones not in the list are skipped, and values are stored in their
            // string form.
            Int32 keyNum = int.Parse(kvp.Key.ToString());
            if (GameData.barInfoList.ContainsKey(keyNum))
                GameData.barInfoList[keyNum].level = kvp.Value.ToString();
        }
        // Advances from InitLocalData to CheckVersion.
        PushStatus();
    }

    /// <summary>
    /// Selects the given zone when it is listed; otherwise it takes the first entry the dictionary
    /// enumerates and stops, and with an empty list nothing changes.
    /// </summary>
    public void SetAddressInfo(Int32 Id)
    {
        if (GameData.barInfoList.ContainsKey(Id))
        {
            GameData.serverid = Id;
            GameData.SocketAddress = GameData.barInfoList[GameData.serverid].ip;
            GameData.SocketPort = GameData.barInfoList[GameData.serverid].port;
        }
        else
        {
            foreach (ServerList_ServerBarInfo serverInfo in GameData.barInfoList.Values)
            {
                GameData.serverid = serverInfo.id;
                GameData.SocketAddress = GameData.barInfoList[serverInfo.id].ip;
                GameData.SocketPort = GameData.barInfoList[serverInfo.id].port;

                break;
            }
        }
    }

    /// <summary>
    /// State 2 shows a dialog whose only button opens the update URL and never advances. State 1
    /// lets the player cancel, which advances, or update. Any other value advances at once.
    /// </summary>
    void CheckVersion()
    {
        if (GameData.clientUpdateState == 2)
        {
            MessageManager.instance.MessageBox("版本更新", "您的遊戲版本過低，需要更新版本後才能正常遊戲", "確定", () => { UpdateClient(); });
        }
        else if (GameData.clientUpdateState == 1)
        {
            MessageManager.instance.MessageBox("版本更新", "檢測到新版本，建議您更新到最新版本", "取消", "確定", () => { CanelUpdate(); }, () => { UpdateClient(); });
        }
        else
        {
            PushStatus();
        }
    }

    /// <summary>
    /// Opens the URL but keeps the state at CheckVersion, so OnApplicationPause prompts again when
    /// the app resumes.
    /// </summary>
    public void UpdateClient()
    {
        Application.OpenURL(GameData.clientUpdateUrl);
    }

    public void CanelUpdate()
    {
        PushStatus();
    }

    /// <summary>
    /// Like CheckFailProgram, this just advances one step from whatever the current state is.
    /// </summary>
    public void CheckSuccessProgram()
    {
        PushStatus();
    }

    public void CheckFailProgram()
    {
        PushStatus();
    }

    /// <summary>
    /// Nothing is checked at this step; it advances to InitAssetBundle at once.
    /// </summary>
    void CheckServerState()
    {
        PushStatus();
    }

    /// <summary>
    /// The coroutine is started by its name as a string, so renaming LoadAssetBundleData means
    /// updating this call.
    /// </summary>
    void InitAssestBundleDataStart()
    {
        downSlider.SetActive(true);
        downDB.DownloadBegin();
        StartCoroutine("LoadAssetBundleData");
    }

    /// <summary>
    /// Polls downDB.isFinsish every 0.1 s with no time limit; on completion it hides the slider,
    /// advances and ends.
    /// </summary>
    IEnumerator LoadAssetBundleData()
    {
        while (true)
        {
            if (downDB.isFinsish)
            {
                InitAssestBundleDataOver();
                yield return null;
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    void InitAssestBundleDataOver()
    {
        downSlider.SetActive(false);
        PushStatus();
    }

    /// <summary>
    /// Client data is built synchronously, so the notice step starts within this same call.
    /// </summary>
    void InitClientGameDataStart()
    {
        GameData.CreateClientDataList();
        AttributeData.GetIns.newGameData();
        InitClientGameDataOver();
    }

    void InitClientGameDataOver()
    {
        PushStatus();
    }

    /// <summary>
    /// Works on the last three digits of serverid, e.g. 12888 - 1000 * 12 = 888. Zones ending in
    /// 888 or 889 turn off sharing, rolling messages and bug reports and skip the notice. Other
    /// zones turn them on and show the notice web view when a URL is set.
    /// </summary>
    void InitNewsDataStart()
    {
        Int32 serverIndex = GameData.serverid;
        Int32 serverHeadIndex = serverIndex - 1000 * (serverIndex / 1000);

        if (888 != serverHeadIndex && 889 != serverHeadIndex)
        {
            CTool.EnablePlatformShare = true;
            CTool.EnableRollingMessage = true;
            CTool.EnableBugReport = true;
            if (!string.IsNullOrEmpty(GameData.server_notice_url))
            {
                // This method does not advance after opening the web view, so the chain waits at
                // InitNewsNotice until PushStatus is called from elsewhere.
                WebViewTest.Singleton.WebNotice(GameData.server_notice_url, 2);
            }
            else
            {
                PushStatus();
            }
        }
        else
        {
            CTool.EnablePlatformShare = false;
            CTool.EnableRollingMessage = false;
            CTool.EnableBugReport = false;
            PushStatus();
        }
    }

    IEnumerator CheckNewsDataDownloadSchieve()
    {
        while (true)
        {
            if (downloadfile.www.isDone && string.IsNullOrEmpty(downloadfile.www.error))
            {
                InitNewsDataOver(downloadfile.www.text);
                yield return null;
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    void InitNewsDataOver(String str)
    {
        PushStatus();
    }

    void ShowLoginUI()
    {
        PushStatus();
    }

    /// <summary>
    /// Passes the whole zone dictionary and the platform parsed as an int; a non-numeric
    /// GameData.platform makes Int32.Parse throw.
    /// </summary>
    void ShowServerListUI()
    {
        LoginUIMaster.instance.GetServerList(GameData.barInfoList, Int32.Parse(GameData.platform));
    }

    // an account's login (1003) in place of the platform's: from the platform step the login goes on (status
    // list, notice) to the server list; past it the server list shows again
    public void OnAccountLoginOK()
    {
        if (CurrentStatus == InitLoginState.PlatformLgoin) PushStatus();
        else ShowServerListUI();
    }

    /// <summary>
    /// Stores the chosen zone's address and port and allows relogin; from SelectServer, the
    /// PushStatus call starts ConnectServer.
    /// </summary>
    public void OnSelectServerOK(ServerList_ServerBarInfo si)
    {
        GameData.SocketAddress = si.ip;
        GameData.SocketPort = si.port;
        GameData.selectedZone = si;
        GameLogic.canRelogin = true;
        PushStatus();
    }

    /// <summary>
    /// The screen stays blocked until CheckConnectServer finishes and ConnectServerOver unblocks
    /// it; the coroutine is started by its name as a string.
    /// </summary>
    public void ConnectServerStart()
    {
        MessageManager.instance.BlockScreen("UNKNOWN");
        ServerConnect.gameServer.Connect();
        StartCoroutine("CheckConnectServer");
    }

    /// <summary>
    /// Polls isConnecting every 0.1 s, and the outcome is read only after it turns false.
    /// </summary>
    IEnumerator CheckConnectServer()
    {
        while (ServerConnect.gameServer.isConnecting)
        {
            yield return new WaitForSeconds(0.1f);
        }
        ConnectServerOver();
    }

    /// <summary>
    /// Success advances to GameStart. Failure only sets the state back to SelectServer without
    /// running that step, so the next OnSelectServerOK reconnects. Error code 10061 shows the
    /// server warning and any other code shows the network warning.
    /// </summary>
    void ConnectServerOver()
    {
        MessageManager.instance.UnblockScreen();
        if (ServerConnect.gameServer.hasConnected)
        {
            PushStatus();
        }
        else
        {
            CurrentStatus = InitLoginState.SelectServer;
            if (MessageManager.instance.connectErrorCode == 10061)
                GameLogic.ShowServerWarning(null);
            else
                GameLogic.ShowNetWarning(null);
        }
    }

    /// <summary>
    /// Sends the role-list request; reaching this state is also what enables the Escape dialog in
    /// Update.
    /// </summary>
    void GameStart()
    {
        SDK_Login();
    }

    void SDK_Login()
    {
        Debuger.Log("GameData.SocketAddress:" + GameData.SocketAddress + ":" + GameData.SocketPort);
        GameLogic.NewRequestRoleList();
    }

    void SendLoginMsgStart()
    {

    }

    string LoginEnumToString(InitLoginState state)
    {
        return "";
    }

    /// <summary>
    /// Acts only on resume, when pause is false. It closes any web view and, while the chain is
    /// still at CheckVersion, repeats the same checks, so a forced update prompts again each time
    /// the app comes back.
    /// </summary>
    void OnApplicationPause(Boolean pause)
    {
        if (pause == true)
        {
            return;
        }
        WebViewTest.Singleton.forceCloseWebview();
        if (CurrentStatus == InitLoginState.CheckVersion)
        {
            if (GameData.clientUpdateState == 2)
            {
                MessageManager.instance.MessageBox("版本更新", "您的遊戲版本過低，需要更新版本後才能正常遊戲", "確定", () => { UpdateClient(); });
            }
            else if (GameData.clientUpdateState == 1)
            {
                MessageManager.instance.MessageBox("版本更新", "檢測到新版本，建議您更新到最新版本", "取消", "確定", () => { CanelUpdate(); }, () => { UpdateClient(); });
            }
            else
            {
                PushStatus();
            }
        }
    }
}
