/*
 * Queues requests for the game server, hands them to ServerConnect.gameServer one at a time,
 * matches replies to callbacks by a one-byte match id, and keeps unsent messages across
 * disconnects. Callers go through SendMessageToGameSvr or SendMsg, which number each packet and
 * enqueue it. Update then runs ProcessWaitingQueue, which offers the head of sendQueue to the
 * connection and handles one received packet. The connection is expected to call OnSendMessageOK
 * after a write and OnReceiveMessage for each incoming packet. On disconnect StoreSession moves
 * pending sends into sessionQueue, and ConnectedGameServer replays them, with a relogin packet
 * placed first when needed.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Diagnostics;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using proto_file.game.dragon;
using proto_file.game.basesvr;

public class MessageManager : MonoBehaviour
{
    public static bool bSetUpOrDown = true;
    public static MessageManager instance;
    public int serverVersion;
    public byte protocolVersion;
    /// <summary>
    /// Counter that SendMsg copies into each packet. Match id 0 marks server-pushed packets in
    /// ProcessReceiveQueue, so numbering starts at 1 and runs to 254 before wrapping to 2.
    /// </summary>
    private byte matchID = 0;
    private Queue<MessagePacket> receiveQueue = new Queue<MessagePacket>();//底层连接后存储接收到的message队列
    private Queue<MessagePacket> sendQueue = new Queue<MessagePacket>();    //等待发送后服务器返回后释放的队列
    private Queue<MessagePacket> sessionQueue = new Queue<MessagePacket>();   //回话锁存储的消息队列，重新连接后清空该队列   
    private Queue<MessagePacket> tempQueue = new Queue<MessagePacket>();        //暂存队列 
    /// <summary>
    /// Keyed by match id. OnSendMessageOK adds packets that have a callback, and a reply or a
    /// timeout in CheckRequestDict removes them.
    /// </summary>
    public Dictionary<byte, MessagePacket> requestDict = new Dictionary<byte, MessagePacket>(); //玩家所发送message的等待返回队列
    public delegate void SendMsgAgain();
    public SendMsgAgain sendMsgAgain;
    /// <summary>
    /// Re-entry guard, cleared in a finally block so an exception cannot leave sending stuck.
    /// </summary>
    private bool isProcessingSendQueue = false;//是否正在处理发送队列
    private bool isProcessingReceiveQueue = false;//是否正在处理接响应队列

    /// <summary>
    /// Seconds CheckRequestDict waits for a reply before it treats the request as lost.
    /// </summary>
    private float requestTimeout = 10f;

    private float cnt = 0, interval = 3;
    void Awake()
    {
        MessageManager.instance = this;
        Debuger.EnableLog = false ;  
    }
    void OnDestroy()
    {
        // Only the live instance clears the static, so destroying a second copy leaves the current
        // one registered.
        if (instance == this)
        {
            instance = null;
        }   
    }
    // for test
    void Test()
    {
        cnt += Time.deltaTime;
        if (cnt < interval)
        {
            return;
        }
        cnt = 0;
        if (GameLogic.loginState == false)
        {
            return;
        }
        AntiRecvData data = new AntiRecvData();
        byte[] bs = Encoding.Default.GetBytes("hello");
        data.anti_data = Convert.ToBase64String(bs);
        data.anti_data_len = bs.Length;

        byte[] buffer = null;
        buffer = GameLogic.Serialize.GetProtocolBuffer(data);
    }
    void Update()
    {
        // Queues are pumped only once a connection exists, is not mid-connect and has connected;
        // until then messages wait in sendQueue.
        if (ServerConnect.gameServer == null)
        {
            return;
        }
        if (ServerConnect.gameServer.isConnecting == true )
        {
            return;
        }
        if (ServerConnect.gameServer.hasConnected == false)
        {
            return;
        }
        ProcessWaitingQueue();
    }
    /// <summary>
    /// Also stops every coroutine on this component, including pending request timeouts and connect
    /// checks, so none of them fire against the cleared state.
    /// </summary>
    public void Reset()
    {
        matchID = 0;

        receiveQueue.Clear();
        sendQueue.Clear();
        sessionQueue.Clear();
        tempQueue.Clear();
        requestDict.Clear();
        StopAllCoroutines();
    }

    public void MyCoroutine(float time)
    {
        // Runs sendMsgAgain after the given seconds; if no handler is set at that moment, nothing
        // happens.
        StartCoroutine(SendAgain(time));
    }

    IEnumerator SendAgain(float time)
    {
        yield return new WaitForSeconds(time);
        if (sendMsgAgain != null)
        {
            sendMsgAgain();
        }
    }
    /// <summary>
    /// Protocols 1001 and 1003 are packed with GameData.localKey and may be sent before
    /// GameLogic.isConnected is true.
    /// </summary>
    public bool IsLoginProtocol(int proid)
    {
        //判断是否是账号登录协议
        if (proid == 1001)
        {
            return true;
        }
        if (proid == 1003)
        {
            return true;
        }
        return false;
    }
    
    #region message packaging, sending Functions
    /// <summary>
    /// With a callback, a protocol id already waiting in sendQueue or requestDict is not sent again
    /// and null is returned. The screen is still blocked and CheckConnectResult still runs. For
    /// example, two calls for protocol 2005 before the first reply leave one packet pending.
    /// Without a callback, the send flag alone decides.
    /// </summary>
    public MessagePacket SendMessageToGameSvr(int proid, byte[] msgbody, NetCall nc, bool send = true)
    {
        if (nc != null)
        {
            foreach (MessagePacket mp in sendQueue)
            {
                if (mp.protocolID == proid)
                {
                    Debuger.Log("sendQueue mp.protocolID == proid");
                    send = false;
                    break;
                }
            }           
            foreach (MessagePacket mp in requestDict.Values)
            {
                if (mp.protocolID == proid)
                {
                    Debuger.Log("requestDict mp.protocolID == proid");
                    send = false;
                    break;
                }
            }
 
        }
        MessagePacket msgPacket = null;
        if (send)
        {
            msgPacket = new MessagePacket(this.protocolVersion, this.serverVersion, proid, msgbody, nc);
        }
        /**
         * 断开连接重新连后,消息发送队列会继续发送
         * 如果是登录协议,把之前未发送的所有消息清除 
         **/
        if (msgPacket != null && IsLoginProtocol(msgPacket.protocolID))
        {
            // A login packet clears the earlier queue before it is enqueued, so it becomes the
            // only pending send.
            sendQueue.Clear();
        }
        if (send)
        {
            SendMsg(msgPacket);
        }

        ServerConnect.gameServer.CheckConnect();
        if (nc != null)
        {
            // Blocking starts for every callback request. CheckConnectResult lifts it when the
            // connection fails or no request is pending; otherwise a reply or timeout does.
            BlockScreen("#1.SendProtocolWithCallback."+proid);
            StartCoroutine("CheckConnectResult");
        }
        return msgPacket;
    }
 
    /// <summary>
    /// Builds a packet without a match id and without queuing it; it must still go through SendMsg
    /// to be numbered and sent.
    /// </summary>
    public MessagePacket packProtocol(int proid, byte[] msgbody, NetCall nc)
    {
        return new MessagePacket(this.protocolVersion, this.serverVersion, proid, msgbody, nc);
    }

    /// <summary>
    /// Started once per sent callback packet. If the id is still pending after requestTimeout, the
    /// packet moves to sessionQueue so a reconnect replays it. On the first timeout it triggers one
    /// reconnect. On a later one it unblocks the screen and either resets everything, for a login
    /// request, or shows the network warning.
    /// </summary>
    IEnumerator CheckRequestDict(byte id)
    {

        yield return new WaitForSeconds(requestTimeout);
        if (requestDict.ContainsKey(id))
        {
            MessagePacket mp = requestDict[id];
            sessionQueue.Enqueue(mp);
            // This may unblock the screen when the map empties, but ReconnectWithLoading blocks it
            // again straight after.
            RemoveMsgFormCatch(id);
            if (mp.retry_times == 0)
            {
                mp.retry_times++;
                ReconnectWithLoading();
            }
            else
            {
                UnblockScreen();
                if (GameLogic.CheckLoginRequest(mp) == true)
                {
                    Reset();
                }
                else
                {
                    GameLogic.ShowNetWarningLayer();
                }
            }
        }   
    }
    /// <summary>
    /// Unblocking happens whenever the map is empty after the call, even if the id was not present.
    /// </summary>
    public void RemoveMsgFormCatch(byte matchId)
    {
        if (requestDict.ContainsKey(matchId))
        {
            requestDict.Remove(matchId);
        }
        if (requestDict.Count == 0)
        {
            UnblockScreen();
        }
    }
    #endregion


    public void SendMsg(MessagePacket msg)
    {
        if (msg == null)
        {
            return;
        }
        // A 1001 sent while logged out restarts numbering, so that login packet gets match id 1.
        if (!GameLogic.loginState && msg.protocolID == 1001)
        {
            UnityEngine.Debug.Log("LoginState: " + GameLogic.loginState);
            matchID = 0;
        }
        matchID++;
        // Example: 254 increments to 255, which wraps to 2, so 0 and 255 are never assigned after
        // the first cycle.
        if (matchID >= 255)
        {
            matchID = 2;
        }
        msg.matchID = matchID;
        sendQueue.Enqueue(msg);
    }
    /// <summary>
    /// Must be called only while sendQueue has a packet, since Queue.Dequeue throws on an empty
    /// queue. The head is removed here, not in ProcessSendQueue, and callback packets start waiting
    /// for their reply under their match id.
    /// </summary>
    public void OnSendMessageOK()
    {
        MessagePacket msg = sendQueue.Dequeue();
        if (msg.callBack != null)
        {
            requestDict.Add(msg.matchID, msg);
        }
        // Every packet numbered by SendMsg has a non-zero id, so the connection's sending flag is
        // released for them.
        if (msg.matchID != 0)
        {
            ServerConnect.gameServer.isSending = false;
        }
    }
    public void OnReceiveMessage(MessagePacket mp)
    {
        receiveQueue.Enqueue(mp);
    }
    /// <summary>
    /// Replies whose match id is not pending, for example after a timeout, are dropped. For a 1001
    /// request the callback runs whatever protocol came back, and that protocol is recorded in
    /// GameLogic.loginResponseProtocol. For others the callback runs only if the protocol ids
    /// match. The finally block removes the entry even if the callback throws.
    /// </summary>
    public void ProcessReceiveMsg(MessagePacket mp)
    {
        MessagePacket msg = null;
        if (requestDict.TryGetValue(mp.matchID, out msg))
        {
            try
            {
                 if (msg.protocolID == 1001)
                 {
                    /**
                     * 响应互踢协议
                     */
                    GameLogic.loginResponseProtocol = (int)mp.protocolID ;
                    msg.callBack(mp.buffer);
                }
                else if (msg.protocolID == mp.protocolID)
                {
                    msg.callBack(mp.buffer);
                }
            }
            finally
            {
                RemoveMsgFormCatch(mp.matchID);
            }
        }
    }

    public void ClearRequestDict()
    {
        requestDict.Clear();
        UnblockScreen();
    }
    /// <summary>
    /// Peeks rather than dequeues, so the packet stays at the head until OnSendMessageOK. Non-login
    /// packets wait until GameLogic.isConnected. The key chosen for PacketPack depends on whether
    /// the packet is a login.
    /// </summary>
    private void ProcessSendQueue()
    {
        if (isProcessingSendQueue)
        {
            return;
        }
        try
        {
            this.isProcessingSendQueue = true;
            if (sendQueue.Count == 0)
            {
                return;
            }
            MessagePacket mp = sendQueue.Peek();
            if (mp == null)
            {
                return;
            }
            //因为第一条是登录协议
            //登陆协议不判断
            if (!IsLoginProtocol(mp.protocolID) && !GameLogic.isConnected)
            {
                return;
            }
            if (IsLoginProtocol(mp.protocolID))
            {
                mp.PacketPack(GameData.localKey);
            }
            else
            {
                mp.PacketPack(GameData.privateKey);
            }
            if (mp.callBack != null)
            {
                BlockScreen("#2.ProcessSendQueueWithCallback."+mp.protocolID);
            }
            if (ServerConnect.gameServer)
                ServerConnect.gameServer.Send(mp);//把要发送的消息发出去

            if (mp.callBack != null)
            {
                StartCoroutine(CheckRequestDict(mp.matchID));
            }
        }
        catch (Exception e)
        {
           
            // Any failure while packing or sending drops the connection and rethrows to the
            // caller.
            UnityEngine.Debug.LogError(e);
            if (ServerConnect.gameServer)
                ServerConnect.gameServer.Disconnect("ProcessReceiveException");
            throw e;
        }
        finally
        {
           this.isProcessingSendQueue = false;
        }
        
    }

    /// <summary>
    /// Handles at most one packet per call. Match id 0 goes to GameLogic.NetCallProcess as a server
    /// push. A non-zero id first passes GameLogic.ProcessReceiveError, and when that returns true,
    /// it is not matched to a request.
    /// </summary>
    public void ProcessReceiveQueue()
    {
        if (isProcessingReceiveQueue)
        {
            return;
        }
        try
        {
            isProcessingReceiveQueue = true;
            if (receiveQueue.Count == 0)
            {
                return;
            }
            MessagePacket mp = receiveQueue.Dequeue();
            if (mp == null)
            {
                return;
            }
            if (mp.matchID != 0)
            {
                if (GameLogic.ProcessReceiveError(mp))
                {
                    return;
                }
                ProcessReceiveMsg(mp);
            }
            else
            {
                GameLogic.NetCallProcess(mp);
            }
        }
        catch (Exception e)
        {
            
            UnityEngine.Debug.LogError(e);
            if (ServerConnect.gameServer)
            ServerConnect.gameServer.Disconnect("ProcessReceiveException");
            throw e;
        }
        finally
        {
            isProcessingReceiveQueue = false;
        }
    }

    /// <summary>
    /// Each frame does at most one send step and one receive step, in that order.
    /// </summary>
    public void ProcessWaitingQueue()
    {    
        ProcessSendQueue();
        ProcessReceiveQueue();
    }
    #region sevice_process

    public void ConnectedGameServer()
    {
        ServerConnect.gameServer.hasConnected = true;
        ServerConnect.gameServer.isConnecting = false;
        Debuger.Log("ConnectedGameServer");
        //连接服务器是用密匙，在登陆后，密匙被更换，连接服务器重新使用此密匙
        GameData.privateKey = GameData.localKey;
        // Replays stored messages only after the key reset above, so they are packed with the
        // restored key.
        ProcessSession();
    }


    public void DisconnectGameServer(string reason)
    {
        //离线是处理sendqueue 所有未发送出去的消息都放置到sessionQueue中，重新登陆时再发送
        StoreSession();
        GameLogic.isConnected = false;
        ServerConnect.gameServer.hasConnected = false;
        // For reason "new connect" isConnecting is left as it is, so Update keeps waiting for that
        // connect attempt.
        if (reason != "new connect")
            ServerConnect.gameServer.isConnecting = false;
        Debuger.Log("DisconnectGameServer");
    }
    public void ReconnectWithLoading()
    {
        Debuger.Log("Reconnect with loading");
        BlockScreen("#3.ReconnectWithLoading");
        ServerConnect.gameServer.Connect();
        // Started by name; CheckConnectResult lifts the block set here when it finds the
        // connection failed or no request pending.
        StartCoroutine("CheckConnectResult");
    }

    IEnumerator CheckConnectResult()
    {
        // Polls every 0.1 seconds until the connection stops connecting.
        while (ServerConnect.gameServer.isConnecting == true)
        {
            yield return new WaitForSeconds(0.1f);
        }
        if (ServerConnect.gameServer.hasConnected == false)
        {
            UnblockScreen();
            // connectErrorCode 10061 picks the server warning; any other failure shows the network
            // warning.
            if (connectErrorCode == 10061)
            {
                GameLogic.ShowServerWarningLayer();
            }
            else
            {
                GameLogic.ShowNetWarningLayer();
            }
        }
        else if (requestDict.Count == 0)
        {
            UnblockScreen();
        }
    }

    #endregion
    /// <summary>
    /// Calls the lock delegate only if one is registered; the reason text is not passed on.
    /// </summary>
    public void BlockScreen(string reason = "UNKNOWN")
    {
        if (GameLogic.Delegate.Socket_Lock_Screen != null)
        {
            GameLogic.Delegate.Socket_Lock_Screen();
        }
    }
    public void UnblockScreen()
    {
        if (GameLogic.Delegate.NetCall_Deblocking_Screen != null)
        {
            GameLogic.Delegate.NetCall_Deblocking_Screen();
        }
    }


    public void StoreSession()
    {
        Debuger.Log("StoreSession： " + sendQueue.Count);
        // Preserves send order, so the replay in ProcessSession sends packets in their original
        // sequence.
        while (sendQueue.Count > 0)
        {
            MessagePacket mp = sendQueue.Dequeue();
            sessionQueue.Enqueue(mp);
        }
        ServerConnect.gameServer.isSending = false;
    }

    /// <summary>
    /// If any stored packet is not a login, the live queue is cleared, the relogin packet is queued
    /// first and stored login packets are skipped. For example, stored [1001, 2005, 2006] becomes
    /// relogin, 2005, 2006, while stored [1001] is resent alone. Each replayed packet gets a fresh
    /// match id from SendMsg.
    /// </summary>
    public void ProcessSession()
    {
        bool notLogin = false;
        foreach (MessagePacket mp in sessionQueue)
        {
            if (!this.IsLoginProtocol(mp.protocolID))
            {
                notLogin = true;
            }
        }
        if (notLogin)
        {
            sendQueue.Clear();
            SendMsg(GameLogic.reloginMessagePacket);
        }
        while (sessionQueue.Count > 0)
        {
            MessagePacket msg = sessionQueue.Dequeue();
            if (notLogin && IsLoginProtocol(msg.protocolID))
            {
                continue;
            }
            SendMsg(msg);
        }
    }
    public void ClearSessionQueue()
    {
        sessionQueue.Clear();
    }

    #region 分享
    //分享后，执行其他逻辑
    private void upSDKtoAttributeData(string sOPID)
    {
        //点击免费摇奖界面的返回
        if (CFwjNumUp.GetInstance != null)
            CFwjNumUp.GetInstance.SetClickBtnBackMsg();

        if (CShareLayer.GetInstanse != null)
        {
            CShareLayer.GetInstanse.upDelet();
        }
        // 右边的分享
        if (AttributeData.GetIns.m_IsClickRightShare) 
        {
            AttributeData.GetIns.m_IsRightShareSuccess = true;
        }
        // 左边的分享
        if (AttributeData.GetIns.m_IsClickLeftShare)
        {
            AttributeData.GetIns.m_IsLeftShareSuccess = true;
        }
        GameLogic.upSDKPermanentUI(sOPID);
    }

    //IOS手机上没有安装QQ，就直接调用了微信   （QQ登陆的时候分享图片崩溃）
    public void ClientNotInstall(string str)
    {
        // A null string is ignored. "-1" ends the share flow, showing a message box first when
        // platform sharing is enabled. Any other value continues the share with CPermanentUI's
        // uNum.
        Debuger.Log("MessageManager---ClientNotInstall---str:"+str);
        if (str != null)
        {
                    //--用于安装客户端检查的返回--str=0表示qq和微信都安装，1表示安装qq；2表示安装微信；-1表示两个客户端都没有安装

             CPermanentUI.getPerInstance.platforminstall = str;
             if (str == "-1")//没有安装任何分享客户端
             {
                 // With platform sharing disabled the share ends quietly, with no message box.
                 if(CTool.EnablePlatformShare == false)
                 {
                    if (CPermanentUI.getPerInstance.OnShareImgShoreOverHandler != null)
                        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler();
                 }else{
                     // Platform "2" and "1" each get a message naming the missing client; any
                     // other platform gets no box, but the share still ends.
                     if (GameData.platform == "2")
                     {
                         instance.MessageBox(TextClientInfo.GetIns.GetText("300044"), "您未安装QQ，请先安装QQ", TextClientInfo.GetIns.GetText("300018"), null);
                     }
                     else if (GameData.platform == "1")
                     {
                         instance.MessageBox(TextClientInfo.GetIns.GetText("300044"), "您未安装微信，请先安装微信", TextClientInfo.GetIns.GetText("300018"), null);
                     }
                     //没有安装客户端时也结束分享
                     if (CPermanentUI.getPerInstance.OnShareImgShoreOverHandler != null)
                         CPermanentUI.getPerInstance.OnShareImgShoreOverHandler();
                 }
             }
             else
             {//分享
                 CPermanentUI.getPerInstance.continueShare(CPermanentUI.getPerInstance.uNum);
             }
      }
    

    }
    #endregion
   


    /// <summary>
    /// Both overloads forward to the panel set in the Inspector, one with a single button and one
    /// with two.
    /// </summary>
    public void MessageBox(System.String title, System.String msg, System.String btnLab, GameLogic.GameLogicDelegateNoPam onEnterClick)
    {
        MessagePanel.Show(title, msg, btnLab, onEnterClick);
    }

    public void MessageBox(System.String title, System.String msg, System.String btnLabL, System.String btnLabR, GameLogic.GameLogicDelegateNoPam onEnterClick, GameLogic.GameLogicDelegateNoPam onCanelClick)
    {
        MessagePanel.Show(title, msg, btnLabL, btnLabR, onEnterClick, onCanelClick);
    }

    [SerializeField]
    private UI_Warning_Base MessagePanel;
    /// <summary>
    /// Compared with 10061 in CheckConnectResult to choose which warning to show.
    /// </summary>
    public int connectErrorCode=0;
}
