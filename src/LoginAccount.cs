/// <summary>
/// Immutable holder for login credentials from several channels, with one read-only property per
/// field. The long constructor fills every field, including the separate uid, sign and time group
/// and the pay token, pf, pf key and refresh token. The short constructor fills only platform,
/// channel, os, token and open id and leaves the other fields null. The token is exposed as Code
/// and the open id as Uid. Both constructors overwrite the static LoginAccountSingle, so the most
/// recently built account is the one reachable globally.
/// </summary>
public class LoginAccount {
    public static LoginAccount LoginAccountSingle;
    //小米
    private readonly string _code;
    private readonly int _platform;
    private readonly int _os;
    private readonly int _channel;
    private readonly string _uid;
    //4399
    private readonly string _payToken;
    private readonly string _pf;
    private readonly string _pfKey;
    //安趣
    private readonly string _refreshToken;
    //8888
    private readonly string _uid8888;
    private readonly string _sign8888;
    private readonly string _time8888;

    public LoginAccount(string uid, string sign,string time,int platform, int channel, int os, string token, string openId, string payToken, string pf, string pfKey, string refToken) {
        _time8888 = time;
        _sign8888 = sign;
        _uid8888 = uid;

        _platform = platform;
        _channel = channel;
        _os = os;
        _code = token;
        _uid = openId;
        _payToken = payToken;
        _pf = pf;
        _pfKey = pfKey;
        _refreshToken = refToken;
        LoginAccountSingle = this;
    }

    public LoginAccount(int platform, int channel, int os, string token, string openId) {
        _platform = platform;
        _channel = channel;
        _os = os;
        _code = token;
        _uid = openId;

        LoginAccountSingle = this;
    }
    public string Code {
        get { return _code; }
    }
    public int Platform {
        get { return _platform; }
    }
    public int Os {
        get { return _os; }
    }
    public int Channel {
        get { return _channel; }
    }
    public string Uid {
        get { return _uid; }
    }
    public string PayToken {
        get { return _payToken; }
    }
    public string Pf {
        get { return _pf; }
    }
    public string PfKey {
        get { return _pfKey; }
    }
    public string Refreshtoken {
        get { return _refreshToken; }
    }
    public string UId8888 {
        get { return _uid8888; }
    }
    public string Sign8888 {
        get { return _sign8888; }
    }
    public string Time8888 {
        get { return _time8888; }
    }
}
