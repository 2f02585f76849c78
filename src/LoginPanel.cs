/*
 * Switches the login screen between its login, register and server-list views and toggles two
 * extra buttons. ShowServerList picks the server to preselect in order. First comes the last
 * server from PlayerPrefs, if it is listed with a nonzero status. Next comes the entry for
 * GameData.serverid, and last the first entry, whose id, address and port are written into
 * GameData. Awake calls CPermanentUI.FirstLogin before the panel is used.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_file;


    public class LoginPanel : MonoBehaviour
    {
        [SerializeField]
        UI_LoginPanel_Login ui_Login;

        [SerializeField]
        UI_LoginPanel_Regist ui_Regist;

        [SerializeField]
        UI_LoginPanel_ServerList ui_Serverlist;

        public GameObject QQWXBtn;//QQ微信的Btn，登录界面出现, 服务器选择界面、聊天界面都有，而且出现的时机不同
        public GameObject LogoutBtn;//退出账号的Btn，只有服务器选择界面、聊天界面才有，所以大小写不一样

        void Awake()
        {
            CPermanentUI.getPerInstance.FirstLogin();
        }

        /// <summary>
        /// 隐藏注册界面，显示登录界面
        /// </summary>
        public void ShowLogin()//点击返回按钮
        {
            NGUITools.SetActive(ui_Regist.gameObject, false);
            NGUITools.SetActive(ui_Login.gameObject, true);
        }

        /// <summary>
        /// 显示注册界面，隐藏登录界面
        /// </summary>
        public void ShowRegist()//点击注册按钮
        {
            NGUITools.SetActive(ui_Regist.gameObject, true);
            NGUITools.SetActive(ui_Login.gameObject, false);
        }

        /// <summary>
        /// 隐藏登录界面和注册界面
        /// </summary>
        public void HideLoginAndRegister()
        {
            NGUITools.SetActive(ui_Regist.gameObject, false);
            NGUITools.SetActive(ui_Login.gameObject, false);
        }

        public void ShowQQWXBtn()
        {
            Debug.Log("LoginPanel--ShowQQWXBtn");
            QQWXBtn.SetActive(true);
        }
        public void HideQQWXBtn()
        {
            QQWXBtn.SetActive(false);
        }
        public void ShowLogoutBtn()
        {
            LogoutBtn.SetActive(true);
        }
        public void HideLogoutBtn()
        {
            LogoutBtn.SetActive(false);
        }

        public void ShowServerList(Dictionary<int, ServerList_ServerBarInfo> serverlist,int logintype)
        {            
            // The login type reaches the server list before anything else is shown.
            ui_Serverlist.logintype = logintype;
            HideLoginAndRegister();
            // With no saved key the value is 0, which skips the search for a last server.
            int serverLoginLast = PlayerPrefs.GetInt("serverloginlast", 0);
            GameData.ServerLastLogin = serverLoginLast;

            ServerList_ServerBarInfo lastserver = null;
            //剔除维护,活动结束不能登录的服务器
            bool isFind = false;//自动登录时是否找到最近登录服务器,找到直接连接后退出循环.
           if (GameData.ServerLastLogin != 0)
            {              
                // Stops at the first id match. A match with status 0 leaves lastserver null, so
                // the fallbacks below run.
                foreach (ServerList_ServerBarInfo item in serverlist.Values)
                {
                    if (item.id == GameData.ServerLastLogin)
                    {
                        if (item.status != 0)
                        {
                            lastserver = item;
                        }
                        break;
                    }
                }
            }


            if (lastserver == null)
            {   
                // For an empty list nothing is preselected, but the list and the logout button are
                // still shown.
                if (serverlist.Count > 0)
                {
                    //为了首次自动登录连接到操作最近的服务器,导致登录账户服务器会话记录错误的现象.
                    if (serverlist.ContainsKey(GameData.serverid))
                    {
                        // Using the current serverid entry resets ServerLastLogin to 0.
                        lastserver = serverlist[GameData.serverid];
                        GameData.ServerLastLogin = 0;
                    }
                    else
                    {
                        // Takes the first entry the Dictionary enumerates, which is not guaranteed
                        // to follow insertion order. GameData.barInfoList must contain the same
                        // id, or the lookup throws KeyNotFoundException.
                        foreach (var item in serverlist.Values)
                        {
                            lastserver = item;
                            GameData.serverid = item.id;
                             GameData.SocketAddress = GameData.barInfoList[item.id].ip;
                             GameData.SocketPort = GameData.barInfoList[item.id].port;
                            break;
                        }
                    }
                }
            }


            // ShowLogin is called only when some server was chosen.
            if (lastserver != null)
            {
                ui_Serverlist.ShowLogin(lastserver);
            }            

            ui_Serverlist.gameObject.SetActive(true);
            ShowLogoutBtn();
        }      
    }
