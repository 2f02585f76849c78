using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// UI事件参数
/// </summary>
public class UIEventArgs 
{
    /// <summary>
    /// 事件是否已经处理
    /// </summary>
    public bool handler;

    /// <summary>
    /// 属性参数
    /// </summary>
    public Dictionary<string, object> Arg = new Dictionary<string, object>();
}
