/*
 * ServerList_ServerBarInfo holds one zone read from the status JSON, with numbers arriving as
 * double and cast to int, so a missing or non-numeric field throws. ServerListInfo fetches the
 * status JSON itself on Start, rebuilds its own zone dictionary and fills in levels from
 * level_info. The other values it parses are kept only in locals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// server_list
/// 获取开服信息;
/// </summary>
public class ServerList_ServerBarInfo
{
	//服务器id
	public Int32 id;
	//服务器名字
	public String name;
	//服务器状态
	public Int32 status;
	/// <summary>
	/// Stays empty unless level_info has an entry for this zone.
	/// </summary>
	public String level = string.Empty;
	//服务器IP
	public String ip;
	//端口
	public Int32 port;
	//是否是新开服 
	public Int32 isNew;

	/// <summary>
	/// The JSON field "host" supplies ip, and "new" supplies isNew.
	/// </summary>
	public ServerList_ServerBarInfo (Hashtable serverinfo)
	{
		this.id = (Int32)(double)serverinfo ["id"];
		this.name = (String)serverinfo ["name"];
		this.status = (Int32)(double)serverinfo ["status"];
		this.ip = (String)serverinfo ["host"];
		this.port = (Int32)(double)serverinfo ["port"];
		this.isNew = (Int32)(double)serverinfo ["new"];
	}
}

public class ServerListInfo : MonoBehaviour
{
    //保存区信息
    public Dictionary<Int32, ServerList_ServerBarInfo> barInfoList = new Dictionary<int, ServerList_ServerBarInfo>();

    // Use this for initialization
    void Start () {
        GetServerInfo();
        Debug.Log("/////////////////////////////////////1");
    }

    //连接服务器获取开服状态;
    public void GetServerInfo()
    {
        StartCoroutine(GetJson());
    }

    //得到字符串
    IEnumerator GetJson()
    {
        WWW www = new WWW("http://203.0.113.10:10000/Status?platform=2&os=1&channel=1&client_version=1.0&openid=YOUR_OPENID");
        yield return www;
        //打印字符串
        Debuger.Log(www.text);
        Debug.Log(www.text);
        //解析json的字符串
        Hashtable jsonCode = MiniJsonExtensions.hashtableFromJson(www.text);
        Hashtable zones = (Hashtable)jsonCode["zones"];
        string datadir = (string)jsonCode["datadir"];
        string dataversion = (string)jsonCode["dataversion"];
        string client_version = (string)jsonCode["client_version"];
        double update = (double)jsonCode["update"];
        string updateurl = (string)jsonCode["updateurl"];
        Hashtable level_info = (Hashtable)jsonCode["level_info"];

        // Cleared before refilling because Add throws on a duplicate key, and each GetServerInfo
        // call reuses the same dictionary.
        barInfoList.Clear();
        
        foreach (string key in zones.Keys)
        {
            barInfoList.Add(int.Parse(key), new ServerList_ServerBarInfo((Hashtable)zones[key]));
        }

        //装配等级信息;
        foreach (DictionaryEntry kvp in level_info)
        {
            // Level entries for zones not in the dictionary are skipped.
            Int32 keyNum = int.Parse(kvp.Key.ToString());
            if (barInfoList.ContainsKey(keyNum))
                barInfoList[keyNum].level = kvp.Value.ToString();
        }
    }
}
