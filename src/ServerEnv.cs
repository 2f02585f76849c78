/*
 * Lists the server environments by numeric id and maps each one to the status query address the
 * client uses.
 */
using UnityEngine;

public static class ServerEnv {

    /// <summary>
    /// 服务器枚举
    /// </summary>
    public enum Server
    {
        Local = 1,
        TDR = 2,
        Develop = 3,
        QA_Test = 4,
        /// <summary>
        /// The values jump from 4 to 105, so they cannot be used as a dense index.
        /// </summary>
        Pre_Release = 105,
        Formal = 106,
        Taiwan = 107,
        Taiwan_Test = 108,
        Taiwan_iOS_Release = 109,
        Taiwan_android_Release = 110,
        TW_GP_Release = 111,
    }

    /// <summary>
    /// 获取服务器地址
    /// </summary>
    /// <param name="svr">Svr.</param>
    public static string GetAddress(Server svr)
    {
        // Six members are handled here. Every other member, e.g. Develop or Formal, falls to the
        // default, which is the same address as Local.
        switch (svr)
        {
            case Server.Local:
                return "http://192.168.1.44:10000/Status?";
            case Server.Taiwan:
                return "http://203.0.113.10:10000/Status?";
            case Server.Taiwan_Test:
                return "http://203.0.113.10:20000/Status?";
            case Server.Taiwan_iOS_Release:
                return "http://ios.gameserver.example:10000/Status?";
            case Server.Taiwan_android_Release:
                return "http://android.gameserver.example:10000/Status?";
            case Server.TW_GP_Release:
                return "http://gp.gameserver.example:10000/Status?";
            default:
                return "http://192.168.1.44:10000/Status?";
        }
    }
}
