/*
 * Keeps a registry of observer GameObjects paired with method names and delivers posts through
 * Unity SendMessage. AddObserver stores a pair, rejecting empty input and duplicates.
 * PostNotification calls the method named funName, with the Hashtable, on every registered object
 * under that name. The target given to a post is stored but not used for matching. The singleton
 * is found in the scene or created on first access.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Notification
{
    /// <summary>
    /// The object that receives SendMessage when a post with a matching name arrives.
    /// </summary>
    public GameObject tartet;
    public string funName;
    public Hashtable data;
    public Notification(GameObject target,string funName,Hashtable data)
    {
        this.tartet = target;
        this.funName = funName;
        this.data = data;
    }
}

public class NotificationCenter : MonoBehaviour
{
    private  static NotificationCenter _instance;
    public static NotificationCenter instance
    {
        get
        {
            // A scene instance is searched for first; a new GameObject is created only if none
            // exists.
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof (NotificationCenter)) as NotificationCenter;
            }
            if(_instance == null)
            {
                GameObject go = new GameObject("NotificationCenter");
                _instance = go.AddComponent<NotificationCenter>();
            }
            return _instance;
        }
    }
    public List<Notification> notifyList = new List<Notification>();
    public void AddObserver(GameObject observer,string callback)
    {
        if(observer == null|| callback == null||callback==string.Empty)
        {
            Debuger.Log("Register fail,Because observer or function name is null!");
            return;
        }
        Notification notify = new Notification(observer,callback,null);
        // Registering the same object and name twice keeps a single entry.
        if(!IsNotificationExsit(notify))
        {
            notifyList.Add(notify);
        }
    }
    /// <summary>
    /// 从此方法发送消息
    /// </summary>
    /// <param name="target">消息的承载对象，该对象上需要绑定消息方法</param>
    /// <param name="funName">消息方法名</param>
    /// <param name="data">消息数据</param>
    public void PostNotification(GameObject target,string funName,Hashtable data)
    {
        Notification notify = new Notification(target,funName,data);
        PosNotification(notify);
    }

    void PosNotification(Notification notification)
    {
        if (notification.funName == null || notification.funName == string.Empty)
        {
            Debuger.Log("No FunName to post!");
            return;
        }
        // Iterates a copy, so observers that add or remove entries from inside their callback
        // don't break the loop.
        foreach (Notification notify in notifyList.ToArray())
        {
            // Destroyed observers compare equal to null and are skipped, but their entries stay in
            // the list.
            if(notify.funName == notification.funName &&notify.tartet!=null)
            {
                // DontRequireReceiver means an observer without that method is passed over without
                // an error.
                notify.tartet.SendMessage(notification.funName, notification.data, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Removes at most one matching entry, the last one found.
    /// </summary>
    public void RemoveObserver(GameObject observer, string funName)
    {
        Notification targetNotify = null;
        foreach (Notification notify in notifyList)
        {
            if (notify.tartet == observer  && notify.funName == funName)
            {
                targetNotify = notify;
            }
        }
        if (targetNotify != null)
        {
            notifyList.Remove(targetNotify);
        }
    }
    private bool IsNotificationExsit(Notification notify)
    {
        bool bflag = false;
        foreach (Notification no in notifyList)
        {
            if (no.tartet == notify.tartet && no.funName == notify.funName)
            {
                bflag = true;
            }
        }
        return bflag;
    }

    void OnDestroy()
    {
        _instance = null;
        notifyList.Clear();
        Destroy(this);
    }
}
