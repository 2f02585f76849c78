//***************************************************
//战队模块
//***************************************************

using UnityEngine;
using System.Collections.Generic;
using proto_file.game.dragon;
using System;

public static partial class GameLogic
{
    #region Init
    /// <summary>
    /// 战队信息初始化入口函数
    /// </summary>
    public static void Corps_Init()
    {
        // Requests the public corps list with message 11901; the reply fills corpsListNetInfo and
        // corpsListIdList.
        Corps_RefreshList_Socket(11901, new NetCall(Corps_RefreshList_NetCall));
    }
    /// <summary>
    /// 创建战队入口函数
    /// </summary>
    public static void Corps_Create(string name, string icon) 
    {
        // Creation goes out as message 11903; on a true result, Corps_Create_NetCall requests the
        // role's own corps.
        Corps_Create_Socket(11903,name, icon, new NetCall(Corps_Create_NetCall));
    }
    //查找战队Id
    public static void Corps_Find(string corpsId)
    {
        // Searches by corps id with message 11904; matches go into findCorps and findCorpsIdList.
        Corps_Find_Socket(11904,corpsId, new NetCall(Corps_Find_NetCall));
    }
    public static void Corps_Join(string corpsId)
    {
        // The join reply to message 11902 is handled by Corps_RefreshList_NetCall, so it is parsed
        // as a corps list that replaces the cached list.
        Corps_Join_Socket(11902,corpsId, new NetCall(Corps_RefreshList_NetCall));
    }
    public static void Corps_My()
    {
        // Message 11905 fetches the role's own corps; Corps_My_NetCall requests the public list
        // instead when the role has none.
        Corps_My_Socket(11905, new NetCall(Corps_My_NetCall));
    }
    public static void Corps_Change(string icon, int type, int limit, string caption)
    {
        // type is sent as open_type and limit as limit_level, with message 11908.
        Corps_Operate_Socket(11908,icon,type,limit,caption, new NetCall(Corps_Operate_NetCall));
    }
    #endregion
    /// <summary>
    /// 战队列表获取数据Socket
    /// </summary>
    static void Corps_RefreshList_Socket(int proid, NetCall nc)
    {
        // The body is an empty CorpsListResponse serialized as it is; Corps_My_Socket sends an
        // empty CorpsResponse the same way.
        CorpsListResponse data = new CorpsListResponse();
        byte[] msg_data = null;
        msg_data = Serialize.GetProtocolBuffer<CorpsListResponse>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
    }
    /// <summary>
    /// 获取战队列表数据NetCall
    /// </summary>
    static void Corps_RefreshList_NetCall(byte[] msg)
    {
        CorpsListResponse data = Serialize.GetByteBuffer<CorpsListResponse>(msg);
        if (data != null)
        {
            // Both collections are emptied only when the reply parses, so a failed reply keeps the
            // previous list. corpsListIdList keeps the server's order, while corpsListNetInfo maps
            // each corps_id to its data.
            AttributeData.GetIns.corpsListNetInfo.Clear();
            AttributeData.GetIns.corpsListIdList.Clear();
            foreach (CorpsInfo temp in data.corps)
            {
                CorpsListNetInfo da = new CorpsListNetInfo();
                da.corps_id = temp.corps_id;
                da.corps_name = temp.corps_name;
                da.corps_icon = temp.corps_icon;
                da.max_people = temp.max_people;
                da.now_people = temp.now_people;
                da.limit_level = temp.limit_level;
                da.caption = temp.caption;
                da.is_apply = temp.is_apply;
                Debuger.Log(da.corps_id + " ** " + da.corps_name + " ** " + da.corps_icon + " ** " + da.max_people + " ** " + da.now_people + " ** " + da.limit_level + " ** " + da.caption + " ** " + da.is_apply);
                AttributeData.GetIns.corpsListNetInfo.Add(da.corps_id, da);
                AttributeData.GetIns.corpsListIdList.Add(da.corps_id);
            }
        }
        // Corps_Net_Prepared fires even when the reply fails to parse, in which case listeners see
        // the unchanged list.
        if (GameLogic.Delegate.Corps_Net_Prepared != null) { GameLogic.Delegate.Corps_Net_Prepared(); }
    }
    /// <summary>
    /// 申请加入战队Socket
    /// </summary>
    static void Corps_Join_Socket(int proid, string corpsId, NetCall nc)
    {
        CorpsApplyRequest data = new CorpsApplyRequest();
        byte[] msg_data = null;
        data.corps_id = corpsId;
        msg_data = Serialize.GetProtocolBuffer<CorpsApplyRequest>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
    }
    /// <summary>
    /// 请求创建战队Socket
    /// </summary>
    static void Corps_Create_Socket(int proid, string name, string icon, NetCall nc)
    {
        CreateCorpsRequest data = new CreateCorpsRequest();
        byte[] msg_data = null;
        data.corps_name = name;
        data.corps_icon = icon;
        msg_data = Serialize.GetProtocolBuffer<CreateCorpsRequest>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
    }
    /// <summary>
    /// 创建战队数据NetCall
    /// </summary>
    static void Corps_Create_NetCall(byte[] msg)
    {
        ResultMessage data = Serialize.GetByteBuffer<ResultMessage>(msg);
        if (data != null)
        {
            Boolean result = data.result;
            if (result)
            {
                // The new corps is the role's own: its data is fetched as at login.
                Corps_My();
            }
        }
    }
    /// <summary>
    /// 查找战队Id Id精确搜索Socket
    /// </summary>
    /// <param name="corpsId">待查找的战队Id</param>
    static void Corps_Find_Socket(int proid, string corpsId, NetCall nc)
    {
        SearchCorpsRequest data = new SearchCorpsRequest();
        byte[] msg_data = null;
        data.corps_id = corpsId;
        msg_data = Serialize.GetProtocolBuffer<SearchCorpsRequest>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
    }
    /// <summary>
    /// 查找战队Id Id精确搜索后  返回的战队信息
    /// </summary>
    /// <param name="msg">服务器返回的字节序列</param>
    static void Corps_Find_NetCall(byte[] msg)
    {
        CorpsListResponse data = Serialize.GetByteBuffer<CorpsListResponse>(msg);
        // Unlike the list handler, this clears the results before the null check, so a failed
        // search leaves them empty and Corps_Find_Prepared still fires.
        AttributeData.GetIns.findCorps.Clear();
        AttributeData.GetIns.findCorpsIdList.Clear();
        if (data != null)
        {
            foreach (CorpsInfo temp in data.corps)
            {
                CorpsListNetInfo da = new CorpsListNetInfo();
                da.corps_id = temp.corps_id;
                da.corps_name = temp.corps_name;
                da.corps_icon = temp.corps_icon;
                da.max_people = temp.max_people;
                da.now_people = temp.now_people;
                da.limit_level = temp.limit_level;
                da.caption = temp.caption;
                da.is_apply = temp.is_apply;
                Debuger.Log(da.corps_id + " ** " + da.corps_name + " ** " + da.corps_icon + " ** " + da.max_people + " ** " + da.now_people + " ** " + da.limit_level + " ** " + da.caption + " ** " + da.is_apply);
                AttributeData.GetIns.findCorps.Add(da.corps_id, da);
                AttributeData.GetIns.findCorpsIdList.Add(da.corps_id);
            }
        }
        if (GameLogic.Delegate.Corps_Find_Prepared != null)
        {
            GameLogic.Delegate.Corps_Find_Prepared();
        }
    }
    /// <summary>
    /// 获取我的战队信息Socket
    /// </summary>
    static void Corps_My_Socket(int proid, NetCall nc)
    {
        CorpsResponse data = new CorpsResponse();
        byte[] msg_data = null;
        msg_data = Serialize.GetProtocolBuffer<CorpsResponse>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
    }
    /// <summary>
    /// 获取我的战队信息CallCallback
    /// </summary>
    /// <param name="msg">网络层返回的字节序列</param>
    static void Corps_My_NetCall(byte[] msg)
    {
        CorpsResponse data = Serialize.GetByteBuffer<CorpsResponse>(msg);
        if (data != null)
        {
            // corpsMyId is reset first and set again only when the reply carries a corps_id, so an
            // empty string means the role has no corps.
            AttributeData.GetIns.corpsMyId = "";
            if(data.corps_id != null)
            {
                // Own-corps info, members and logs are replaced only in this branch; when corps_id
                // is null they keep their earlier contents.
                AttributeData.GetIns.corpsMyNetInfo.Clear();
                CorpsMyNetInfo da = new CorpsMyNetInfo();
                da.corps_id = data.corps_id;
                da.corps_name = data.corps_name;
                da.corps_icon = data.corps_icon;
                da.now_people = data.now_people;
                da.max_people = data.max_people;
                da.corps_level = data.corps_level;
                da.corps_exp = data.corps_exp;
                da.open_type = data.open_type;
                da.limit_level = data.limit_level;
                da.caption = data.caption;
                da.people = data.people;
                da.log = data.log;
                
                AttributeData.GetIns.corpsMyId = data.corps_id;
                AttributeData.GetIns.corpsMyNetInfo.Add(data.corps_id, da);
                AttributeData.GetIns.corpsPeopleInfo.Clear();
                // Members are keyed by uid and copied field by field from the reply's people list.
                List<CorpsPeopleInfo> peopleData = da.people;
                for (int i = 0; i < peopleData.Count; i++)
                {
                    CorpsPeopleData peopleNetData = new CorpsPeopleData();
                    peopleNetData.uid = peopleData[i].uid;
                    peopleNetData.nickname = peopleData[i].nickname;
                    peopleNetData.level = peopleData[i].level;
                    peopleNetData.devote = peopleData[i].devote;
                    peopleNetData.grade = peopleData[i].grade;
                    AttributeData.GetIns.corpsPeopleInfo.Add(peopleNetData.uid, peopleNetData);
                }
                AttributeData.GetIns.corpsLogInfo.Clear();
                List<CorpsLogInfo> logData = da.log;
                for (int i = 0; i < logData.Count; i++)
                {
                    CorpsLogData logNetData = new CorpsLogData();
                    logNetData.int_time = logData[i].int_time;
                    logNetData.str_text = logData[i].str_text;
                    // Logs are keyed by int_time, so of two entries with the same time the later
                    // one is kept.
                    AttributeData.GetIns.corpsLogInfo[logNetData.int_time] = logNetData;
                }
            }
            else
            {
                // Without a corps_id, the public corps list is requested instead.
                Corps_Init();
            }
        }
    }
    /// <summary>
    /// Sends the new icon, open type, level limit and caption together in one CorpsOperateRequest.
    /// </summary>
    static void Corps_Operate_Socket(int proid, string corps_icon, int open_type, int limit_level, string caption, NetCall nc) 
    {
        CorpsOperateRequest data = new CorpsOperateRequest();
        byte[] msg_data = null;
        data.corps_icon = corps_icon;
        data.open_type = open_type;
        data.limit_level = limit_level;
        data.caption = caption;
        msg_data = Serialize.GetProtocolBuffer<CorpsOperateRequest>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
    }
    static void Corps_Operate_NetCall(byte[] msg)
    {
    }
}
