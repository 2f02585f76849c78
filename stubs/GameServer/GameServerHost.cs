// Stand-in for the game's server (not the real one), on 127.0.0.1: the status list and the transport.
// HTTP: the status list (server list JSON) at status_url of src/StreamingAssets/settings.txt, and the data bundles
// that the list's datadir points at (served from src/StreamingAssets/Android/).
// TCP: the game protocol at game_port (17-byte big-endian head, AES-ECB-PKCS7 bodies), and the same at account_port for
// the account server; Handlers answers each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace GameServer
{
    public static class GameServerHost
    {
        public static Dictionary<string, string> Settings;
        public static string LocalKey;
        internal static string dataDir; // src/StreamingAssets/Android
        static HttpListener http;
        static TcpListener tcp, accountTcp;
        static volatile bool running;
        static readonly List<TcpClient> clients = new List<TcpClient>();

        public static void Main(string[] args)
        {
            Start();
            Console.WriteLine("[server] running; Ctrl+C to stop");
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start()
        {
            if (running) return;
            Settings = ReadSettings();
            LocalKey = Settings["local_key"];
            var status = new Uri(Settings["status_url"]);
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + status.Port + "/");
            http.Start();
            tcp = new TcpListener(IPAddress.Loopback, int.Parse(Settings["game_port"]));
            tcp.Start();
            accountTcp = new TcpListener(IPAddress.Loopback, int.Parse(Settings["account_port"]));
            accountTcp.Start();
            running = true;
            new Thread(HttpLoop) { IsBackground = true, Name = "status-http" }.Start();
            new Thread(() => TcpLoop(tcp)) { IsBackground = true, Name = "game-tcp" }.Start();
            new Thread(() => TcpLoop(accountTcp)) { IsBackground = true, Name = "account-tcp" }.Start();
            Log("status list at " + status + ", game protocol at 127.0.0.1:" + Settings["game_port"]);
        }

        public static void Stop()
        {
            if (!running) return;
            running = false;
            try { http.Stop(); http.Close(); } catch (Exception) { }
            try { tcp.Stop(); accountTcp.Stop(); } catch (Exception) { }
            lock (clients) { foreach (TcpClient c in clients) c.Close(); clients.Clear(); }
        }

        public static void Log(string s) { Console.WriteLine("[server] " + s); }

        // settings.txt: key=value lines, # comments; found by walking up to the folder holding src/Game.csproj
        static Dictionary<string, string> ReadSettings()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (!File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) continue;
                    var s = new Dictionary<string, string>();
                    dataDir = Path.Combine(d.FullName, "src", "StreamingAssets", "Android");
                    foreach (string line in File.ReadAllLines(Path.Combine(d.FullName, "src", "StreamingAssets", "settings.txt")))
                    {
                        int eq = line.IndexOf('=');
                        if (line.StartsWith("#") || eq < 0) continue;
                        s[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                    return s;
                }
            }
            throw new FileNotFoundException("src/StreamingAssets/settings.txt not found above " + Directory.GetCurrentDirectory());
        }

        static void HttpLoop()
        {
            while (running)
            {
                HttpListenerContext ctx;
                try { ctx = http.GetContext(); } catch (Exception) { return; }
                string path = ctx.Request.Url.AbsolutePath;
                byte[] body;
                if (path.StartsWith("/data/"))
                {
                    // <datadir>/<dataversion>/android/<bundle>
                    string file = Path.Combine(dataDir, Path.GetFileName(path));
                    body = File.Exists(file) ? File.ReadAllBytes(file) : null;
                    ctx.Response.ContentType = "application/octet-stream";
                }
                else
                {
                    body = Encoding.UTF8.GetBytes(StatusJson(ctx.Request.Url));
                    ctx.Response.ContentType = "application/json";
                }
                Log("HTTP " + ctx.Request.Url.PathAndQuery + (body == null ? " 404" : ""));
                if (body == null) { ctx.Response.StatusCode = 404; body = new byte[0]; }
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        // the JSON that FirstTimeLogin.InitLocalDataOver reads: the zone at this machine's game port, a zone under
        // maintenance (status 0) whose port nothing listens on, the data bundles under /data of this same HTTP
        // server, no update, a login notice's address (the platform's web view shows it), the level of the openid's role on
        // the local zone
        static string StatusJson(Uri url)
        {
            return "{\"zones\":{\"1\":{\"id\":1,\"name\":\"local\",\"status\":1,\"host\":\"" + Settings["game_host"] + "\",\"port\":" + Settings["game_port"] + ",\"new\":0},"
                + "\"2\":{\"id\":2,\"name\":\"closed\",\"status\":0,\"host\":\"127.0.0.1\",\"port\":" + ClosedPort() + ",\"new\":0}},"
                + "\"dataversion\":\"0\",\"datadir\":\"http://127.0.0.1:" + url.Port + "/data\",\"client_version\":\"2.2.25\",\"update\":0,\"updateurl\":\"\","
                + "\"last_zone_id\":1,\"recommend_id\":1,\"level_info\":{" + Handlers.LevelInfo(System.Web.HttpUtility.ParseQueryString(url.Query)["openid"]) + "},\"server_notice_url\":\"http://127.0.0.1:" + url.Port + "/notice\",\"activity_notice_url\":\"\"}";
        }

        // a free port of this machine, let go at once: connecting to it is refused
        static int ClosedPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void TcpLoop(TcpListener tcp)
        {
            while (running)
            {
                TcpClient c;
                try { c = tcp.AcceptTcpClient(); } catch (Exception) { return; }
                lock (clients) clients.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true, Name = "game-session" }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            var session = new Session { PrivateKey = LocalKey };
            Log("client connected " + client.Client.RemoteEndPoint);
            try
            {
                using (client)
                {
                    NetworkStream ns = client.GetStream();
                    session.SendPushes = () => SendPushes(ns, session);
                    byte[] head = new byte[17];
                    while (running && ReadFull(ns, head))
                    {
                        byte matchID = head[3];
                        int length = ReadInt32(head, 9);
                        int protocolID = ReadInt32(head, 13);
                        byte[] body = new byte[length - 4];
                        if (!ReadFull(ns, body)) break;
                        // 1001/1003 bodies travel under the shared key, every other one under the key this session handed out
                        bool login = protocolID == 1001 || protocolID == 1003;
                        Reply r;
                        session.Busy = true;
                        try { r = Handlers.Handle(session, protocolID, Aes(login ? LocalKey : session.PrivateKey, body, false)); }
                        catch (Exception e) when (!(e is IOException))
                        {
                            Log("request " + protocolID + " failed (" + e.GetType().Name + ": " + e.Message + "), empty reply");
                            r = new Reply { Id = protocolID, Body = new byte[0] };
                        }
                        if (r != null && matchID != 0)
                            lock (session)
                            {
                                Send(ns, matchID, r.Id, Aes(r.LocalKey ? LocalKey : session.PrivateKey, r.Body, true));
                                if (r.NewPrivateKey != null) session.PrivateKey = r.NewPrivateKey;
                            }
                        session.Busy = false;
                        SendPushes(ns, session);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            lock (clients) clients.Remove(client);
            Log("client gone");
        }

        // the session's player's waiting pushes (matchID 0), in order; a session gone keeps them for the next login
        static void SendPushes(NetworkStream ns, Session session)
        {
            Player p = session.Player;
            if (p == null || p.LoginSession != session) return;   // a session logged out by another login gets none
            try
            {
                lock (session)
                    lock (p.Pushes)
                    {
                        foreach (Reply push in p.Pushes) Send(ns, 0, push.Id, Aes(push.LocalKey ? LocalKey : session.PrivateKey, push.Body, true));
                        p.Pushes.Clear();
                    }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        static void Send(NetworkStream ns, byte matchID, int protocolID, byte[] body)
        {
            byte[] p = new byte[17 + body.Length];
            p[3] = matchID;
            WriteInt32(p, 9, body.Length + 4);
            WriteInt32(p, 13, protocolID);
            Buffer.BlockCopy(body, 0, p, 17, body.Length);
            ns.Write(p, 0, p.Length); // one write, so the 17-byte head arrives in one read
        }

        static bool ReadFull(Stream s, byte[] buf)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = s.Read(buf, got, buf.Length - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        static int ReadInt32(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }

        static void WriteInt32(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }

        // AES-ECB-PKCS7 with the UTF-8 bytes of the key; empty bodies travel as they are
        public static byte[] Aes(string key, byte[] data, bool encrypt)
        {
            if (data.Length == 0) return data;
            using (Aes a = System.Security.Cryptography.Aes.Create())
            {
                a.Key = Encoding.UTF8.GetBytes(key);
                return encrypt ? a.EncryptEcb(data, PaddingMode.PKCS7) : a.DecryptEcb(data, PaddingMode.PKCS7);
            }
        }
    }
}
