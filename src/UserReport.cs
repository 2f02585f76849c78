// Stand-in for the platform's user-data reporting service (not rebuilt): it only writes each report to the log.
/// <summary>
/// Reports a game login and a finished recharge for the platform's user data. Each report is one
/// '|'-separated line in the game log; nothing is sent over the network.
/// </summary>
public class UserReport
{
    public static UserReport instance = new UserReport();

    public void Login(bool isRegister, int zoneId, int os, string uid, string code, string payToken, string pf, string pfKey,
                      int channel, int platform, string ip, string deviceInfo, string deviceId)
    {
        Report("login", (isRegister ? 1 : 0).ToString(), zoneId, os, uid, code, payToken, pf, pfKey, channel, platform, ip, deviceInfo, deviceId);
    }

    public void Recharge(int rechargeId, int zoneId, int os, string uid, string code, string payToken, string pf, string pfKey,
                         int channel, int platform, string ip, string deviceInfo, string deviceId)
    {
        Report("recharge", rechargeId.ToString(), zoneId, os, uid, code, payToken, pf, pfKey, channel, platform, ip, deviceInfo, deviceId);
    }

    void Report(string kind, params object[] fields)
    {
        Debuger.Log("UserReport " + kind + ": " + string.Join("|", fields));
    }
}
