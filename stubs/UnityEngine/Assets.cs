// Part of the engine stand-in (UnityEngine): Application, Resources (files under src/Resources and the views of src/Views.txt), AssetBundle, WWW, PlayerPrefs, Debug and the blank art assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        /// <summary>
        /// Reports Android until code sets it, unlike Unity, where this is read-only and names the
        /// platform that is actually running.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>
        /// A fixed value that code may overwrite; Unity reports the device's current connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static string dataPath { get { return EngineHost.DataPath; } }
        public static string streamingAssetsPath { get { return EngineHost.DataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-player");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string loadedLevelName { get { return Engine.sceneName; } }
        public static int loadedLevel { get { return Engine.sceneNames.IndexOf(Engine.sceneName); } }
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        public static void LoadLevel(int index) { Engine.RequestScene(index >= 0 && index < Engine.sceneNames.Count ? Engine.sceneNames[index] : index.ToString()); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestSceneAsync(name); }
        /// <summary>
        /// Only logs the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        /// <summary>
        /// Only logs; Unity closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
        /// <summary>
        /// Writes nothing, unlike Unity, which saves a PNG of the screen under that name.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e)
        {
            // the stand-in's own reflection frames say nothing about the script: leave them out
            StringBuilder b = new StringBuilder("Exception: ");
            foreach (string line in e.ToString().Split('\n'))
                if (!line.Contains(" System.Reflection.") && !line.Contains(" UnityEngine.Engine.")) b.Append(line.TrimEnd('\r')).Append('\n');
            Console.Write(b.ToString());
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        /// <summary>
        /// Each set or delete rewrites the whole file at once, unlike Unity, which writes to disk
        /// on Save or when the application quits.
        /// </summary>
        static void Set(string key, string value) { lock (Values) { Values[key] = value; Save(); } }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// Any key whose stored text parses as a number reads as an int here, even one written with
        /// SetString; Unity keeps a type per key and gives the default for a key of another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { string v; int r; return Values.TryGetValue(key, out v) && int.TryParse(v, out r) ? r : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (Values) { Values.Remove(key); Save(); } }
        public static void Save()
        {
            StringBuilder b = new StringBuilder();
            lock (Values) foreach (KeyValuePair<string, string> kv in Values) b.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(FilePath, b.ToString());
        }
        internal static void Forget() { values = null; }
    }

    // ---- assets ----
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes { get { return data; } }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material() { }
        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; } = 2000;
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTextureOffset(string name, Vector2 v) { offsets[name] = v; }
        public void SetTextureScale(string name, Vector2 v) { scales[name] = v; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return scales.TryGetValue(name, out v) ? v : Vector2.one; }
        public void SetTexture(string name, Texture t) { textures[name] = t; }
        public void SetTexture(int nameID, Texture t) { textures["#" + nameID] = t; }
        public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        byte[] encoded;
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        /// <summary>
        /// Pixels are never decoded: only a PNG's width and height are read from its header, and
        /// any other data of 24 or more bytes still returns true with the size unchanged; Unity
        /// decodes PNG or JPG and returns false on data it cannot read.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            encoded = data;
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')   // PNG header size
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return true;
        }
        /// <summary>
        /// Copies nothing; Unity reads the pixels of the active render target into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        /// <summary>
        /// Uploads nothing, as there are no pixels; in Unity this sends the texture's pixel changes
        /// to the GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// Gives back the bytes last passed to LoadImage rather than a JPG encoding, and the
        /// quality argument is ignored; Unity encodes the texture's pixels.
        /// </summary>
        public byte[] EncodeToJPG() { return encoded ?? new byte[0]; }
        public byte[] EncodeToJPG(int quality) { return EncodeToJPG(); }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        /// <summary>
        /// Frees nothing, as no pixel memory is ever allocated here, unlike Unity, which frees the
        /// render texture's GPU memory.
        /// </summary>
        public void Release() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; } = new Texture2D();
        public Rect textureRect { get; set; } = new Rect(0, 0, 2, 2);
    }

    public class Mesh : Object
    {
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static Dictionary<string, string> views;

        internal static void ClearCache() { lock (cache) cache.Clear(); views = null; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// A path with no Views.txt line and no file gives a new blank object of the asked type, or
        /// null only when that type is abstract or an interface, unlike Unity, which returns null
        /// for a missing resource; a null check therefore rarely catches a wrong path.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            string key = type.FullName + "|" + path;
            Object found;
            lock (cache) if (cache.TryGetValue(key, out found) && found) return found;
            found = Find(path, type);
            lock (cache) cache[key] = found;
            return found;
        }

        static Object Find(string path, Type type)
        {
            if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
            {
                string line;
                if (Views().TryGetValue(path, out line))
                {
                    GameObject view = BuildView(line);
                    return type == typeof(GameObject) || type == typeof(Object) ? (Object)view : view.GetComponent(type);
                }
            }
            string file = FindFile(path);
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            if (type == typeof(Object)) type = path.StartsWith("Animations/") ? typeof(AnimationClip) : typeof(GameObject);
            return Placeholder.Make(type, Path.GetFileName(path));
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(EngineHost.DataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(full);
            foreach (string f in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta")) return f;
            return File.Exists(full) ? full : null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
        public static Object[] LoadAll(string path, Type type)
        {
            List<Object> list = new List<Object>();
            string prefix = path.TrimEnd('/') + "/";
            foreach (string v in Views().Keys)
                if (v.StartsWith(prefix) && (type.IsAssignableFrom(typeof(GameObject)))) list.Add(Load(v, type));
            string dir = Path.Combine(EngineHost.DataPath, "Resources", path);
            if (Directory.Exists(dir) && type.IsAssignableFrom(typeof(TextAsset)))
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    if (!f.EndsWith(".meta"))
                        list.Add(Load(Path.GetRelativePath(Path.Combine(EngineHost.DataPath, "Resources"), Path.Combine(Path.GetDirectoryName(f), Path.GetFileNameWithoutExtension(f))).Replace('\\', '/'), type));
            return list.ToArray();
        }

        /// <summary>
        /// Frees nothing and returns an operation that is already done, with progress 1.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true, prog = 1f }; }

        // src/Views.txt: "<prefab path> | <root script types> | <settings: Type.field=N, names or value, Type.field+Component, Type.field^N holders, Type.field! prefab, tag=Name, /Child/Path+Component>"
        static Dictionary<string, string> Views()
        {
            Dictionary<string, string> v = views;
            if (v != null) return v;
            v = new Dictionary<string, string>();
            string file = Path.Combine(EngineHost.DataPath, "Views.txt");
            if (File.Exists(file))
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    string p = line.Split('|')[0].Trim();
                    if (p.Length > 0) v[p] = line;
                }
            views = v;
            return v;
        }

        internal static bool IsView(string path) { return Views().ContainsKey(path); }

        static GameObject BuildView(string line)
        {
            string[] parts = line.Split('|');
            string path = parts[0].Trim();
            Dictionary<string, string> set = new Dictionary<string, string>();   // "Type.field" -> "N", names or value, "Type.field+" -> components, "Type.field^" -> holders, "Type.field!" -> prefab, "tag"
            List<string> children = new List<string>();   // "/A/B+UILabel+UIButton": a named child object under the root, with its components
            if (parts.Length > 2)
                foreach (string item in parts[2].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (item.StartsWith("/")) { children.Add(item.Substring(1)); continue; }
                    int eq = item.IndexOf('='), plus = item.IndexOf('+'), caret = item.IndexOf('^');
                    string old;
                    if (caret > 0 && eq < 0 && plus < 0) set[item.Substring(0, caret + 1)] = caret + 1 < item.Length ? item.Substring(caret + 1) : "1";
                    else if (plus > 0 && (eq < 0 || plus < eq)) set[item.Substring(0, plus + 1)] = set.TryGetValue(item.Substring(0, plus + 1), out old) ? old + " " + item.Substring(plus + 1) : item.Substring(plus + 1);
                    else if (eq > 0) set[item.Substring(0, eq)] = item.Substring(eq + 1);
                    else if (item.EndsWith("!")) set[item] = "";
                }
            bool was = Engine.buildingAsset;
            Engine.buildingAsset = true;
            try
            {
                GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                string tag;
                if (set.TryGetValue("tag", out tag)) root.tag = tag;
                string stands;   // "position=x,y,z": where the prefab stands, as an instance of it comes
                if (set.TryGetValue("position", out stands)) { float[] xyz = Array.ConvertAll(stands.Split(','), v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)); root.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]); }
                if (parts.Length > 1)   // the root's scripts first: a named child's reference to the panel that holds it is the root's
                    foreach (string typeName in parts[1].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                        if (Placeholder.FindType(typeName) != null) root.AddComponent(Placeholder.FindType(typeName));
                foreach (string child in children)
                {
                    string[] comps = child.Split('+');
                    Dictionary<string, string> own = new Dictionary<string, string>(set);   // "+Type.field=value": a setting of this child's components only
                    foreach (string comp in comps)
                        if (comp.IndexOf('=') > 0) own[comp.Substring(0, comp.IndexOf('='))] = comp.Substring(comp.IndexOf('=') + 1);
                    Transform at = root.transform;
                    foreach (string name in comps[0].Split('/'))
                    {
                        Transform next = at.Find(name);
                        if (next == null) { next = new GameObject(name).transform; next.SetParent(at, false); }
                        at = next;
                    }
                    for (int i = 1; i < comps.Length; i++)
                    {
                        if (comps[i].StartsWith("tag=")) at.gameObject.tag = comps[i].Substring(4);   // "+tag=Name": the child's tag
                        if (comps[i] == "hidden") { at.gameObject.SetActive(false); continue; }   // "+hidden": the child starts hidden until the code shows it
                        if (comps[i].IndexOf('=') > 0) continue;
                        Type ct = Placeholder.FindType(comps[i]);
                        if (ct == null) Debug.LogError("Views.txt: no component type " + comps[i] + " for " + path);
                        else Placeholder.Add(at.gameObject, ct, own, 0);
                    }
                }
                if (parts.Length > 1)
                    foreach (string typeName in parts[1].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Type t = Placeholder.FindType(typeName);
                        if (t == null) { Debug.LogError("Views.txt: no script type " + typeName + " for " + path); continue; }
                        Component c = root.GetComponent(t) ?? root.AddComponent(t);
                        Placeholder.Fill(c, root, set, 0);
                    }
                return root;
            }
            finally { Engine.buildingAsset = was; }
        }
    }

    // Blank stand-ins for art that isn't shipped, and the filling of a view's serialized fields.
    internal static class Placeholder
    {
        internal static Type FindType(string name)
        {
            foreach (string assembly in new[] { "Game", "NGUI" })   // the scripts' assemblies, if not loaded yet
                try { Assembly.Load(assembly); } catch (IOException) { }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        internal static Object Make(Type type, string name)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                bool was = Engine.buildingAsset;
                Engine.buildingAsset = true;
                try { return new GameObject(name); } finally { Engine.buildingAsset = was; }
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = (GameObject)Make(typeof(GameObject), name);
                return type.IsAbstract ? null : go.GetComponent(type) ?? go.AddComponent(type);
            }
            if (type.IsAbstract || type.IsInterface) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name ?? "";
            return o;
        }

        // Gives each serialized UnityEngine.Object field a blank of its type; views live as assets
        // (templates) until instantiated, so the child objects made here join the same asset tree.
        // The view line's settings give array/list lengths, values of simple fields, extra components, holder objects above a field's blanks,
        // and fields that reference a prefab (a row template the script instantiates): their blank is a template of its own, outside the view's tree.
        internal static void Fill(Component c, GameObject root, Dictionary<string, string> set, int depth)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Cloner.IsSerialized(f)) continue;
                    Type ft = f.FieldType;
                    string value = Setting(set, c.GetType(), t, f.Name, ""), extra = Setting(set, c.GetType(), t, f.Name, "+");
                    int holders;
                    if (!int.TryParse(Setting(set, c.GetType(), t, f.Name, "^"), out holders)) holders = 0;
                    GameObject under = Setting(set, c.GetType(), t, f.Name, "!") != null ? null : root;
                    Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                    if (et != null && (typeof(Object).IsAssignableFrom(et) || value != null))
                    {
                        int n;
                        string[] names = null;   // "Type.field=a,b": two blanks named a and b
                        if (!int.TryParse(value, out n)) { names = value != null && typeof(Object).IsAssignableFrom(et) ? value.Split(',') : null; n = names == null ? 0 : names.Length; }
                        IList list = ft.IsArray ? Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < n; i++)
                        {
                            object e = typeof(Object).IsAssignableFrom(et) ? Blank(et, names != null ? names[i] : f.Name + i, Holders(under, f.Name + i, holders), extra, set, depth) : et.IsValueType ? Activator.CreateInstance(et) : null;
                            if (ft.IsArray) list[i] = e; else list.Add(e);
                        }
                        f.SetValue(c, list);
                    }
                    else if (typeof(Object).IsAssignableFrom(ft) && value == "null") { }   // a reference the prefab leaves empty
                    else if (typeof(Object).IsAssignableFrom(ft) && (object)(f.GetValue(c) as Object) == null)
                        f.SetValue(c, Above(ft, root) ?? Blank(ft, value ?? f.Name, Holders(under, f.Name, holders), extra, set, depth));
                    else if (ft.IsClass && !ft.IsArray && !ft.IsGenericType && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && f.GetValue(c) != null)
                        foreach (FieldInfo g in ft.GetFields(BindingFlags.Instance | BindingFlags.Public))   // "Class.field=value": a value in a [Serializable] object the script holds
                        {
                            string v = Setting(set, ft, ft, g.Name, "");
                            if (v != null && (g.FieldType.IsPrimitive || g.FieldType == typeof(string))) g.SetValue(f.GetValue(c), Convert.ChangeType(v, g.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    else if (value != null && (ft.IsPrimitive || ft == typeof(string)))
                        f.SetValue(c, Convert.ChangeType(value, ft, System.Globalization.CultureInfo.InvariantCulture));
                    else if (value != null && ft.IsEnum)
                        f.SetValue(c, Enum.Parse(ft, value));
                }
        }

        // n objects nested under root (a prefab's sub-panels): the innermost holds the blank
        static GameObject Holders(GameObject root, string name, int n)
        {
            for (int i = 0; i < n; i++)
            {
                GameObject h = new GameObject(name + "_holder");
                h.transform.SetParent(root.transform, false);
                root = h;
            }
            return root;
        }

        // a script's reference to the page or panel that holds it: the view's own object of that type above it
        static Object Above(Type type, GameObject go)
        {
            if (!typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        static string Setting(Dictionary<string, string> set, Type type, Type declaring, string field, string suffix)
        {
            string v;
            return set.TryGetValue(type.Name + "." + field + suffix, out v) || set.TryGetValue(declaring.Name + "." + field + suffix, out v) ? v : null;
        }

        // A child of root (no root: a template of its own) holding the type (and the extra components); game scripts on it are filled too, 3 levels deep.
        static Object Blank(Type type, string name, GameObject root, string extra, Dictionary<string, string> set, int depth)
        {
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return Make(type, name);
            if (root == null && Resources.IsView(name)) return Resources.Load(name, type);   // a prefab reference named after a view: that view
            Transform named = root != null ? root.transform.Find(name) : null;   // a named child of the line is the field's blank
            GameObject go = named != null ? named.gameObject : new GameObject(name);
            if (root != null) go.transform.SetParent(root.transform, false);
            Object made = type == typeof(GameObject) ? go : type.IsAbstract ? null : (Object)Add(go, type, set, depth);
            if (extra != null)
                foreach (string typeName in extra.Split(' '))
                {
                    Type t = FindType(typeName);
                    if (t == null) Debug.LogError("Views.txt: no component type " + typeName + " for " + name);
                    else Add(go, t, set, depth);
                }
            return made;
        }

        internal static Component Add(GameObject go, Type type, Dictionary<string, string> set, int depth)
        {
            Component c = go.GetComponent(type);
            if (c != null) return c;
            c = go.AddComponent(type);
            string clip;   // "Animation.clip=seconds,Method": the clip its object plays when shown, its event at its end
            if (c is Animation && set.TryGetValue("Animation.clip", out clip))
                ((Animation)c).clip = AnimationClip.Ending(float.Parse(clip.Split(',')[0], System.Globalization.CultureInfo.InvariantCulture), clip.Split(',')[1]);
            if (depth < 3 && type.Assembly.GetName().Name != "NGUI") Fill(c, go, set, depth + 1);
            else Links(c, go, set);
            return c;
        }

        // what a prefab sets on a widget (NGUI): "Type.member=value" a number it starts with, then "Type.field=Method" an
        // event list's link, a delegate to the script above that has the method (the list's element takes the target and the name)
        static void Links(Component c, GameObject go, Dictionary<string, string> set)
        {
            for (int pass = 0; pass < 2; pass++)
                for (Type t = c.GetType(); t != null && t.Assembly == c.GetType().Assembly; t = t.BaseType)
                    foreach (KeyValuePair<string, string> s in set)
                    {
                        if (!s.Key.StartsWith(t.Name + ".")) continue;
                        string name = s.Key.Substring(t.Name.Length + 1);
                        FieldInfo f = c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
                        PropertyInfo p = c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
                        if (pass == 0 && p != null && p.CanWrite && p.PropertyType.IsPrimitive)
                            p.SetValue(c, Convert.ChangeType(s.Value, p.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                        if (pass == 1 && f != null && f.FieldType.IsGenericType && f.GetValue(c) is IList list)
                            foreach (string method in s.Value.Split(','))
                                for (Transform at = go.transform; at != null; at = at.parent)
                                {
                                    MonoBehaviour owner = Array.Find(at.GetComponents<MonoBehaviour>(), m => m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
                                    if (owner == null) continue;
                                    list.Add(Activator.CreateInstance(f.FieldType.GetGenericArguments()[0], owner, method));
                                    break;
                                }
                    }
        }
    }

    public class AssetBundle : Object
    {
        readonly byte[] data;
        AssetBundle(byte[] data) { this.data = data; }

        /// <summary>
        /// The bytes are kept but never parsed, so any non-null array makes a bundle; Unity returns
        /// null for data that is not a bundle.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary) { return binary == null ? null : new AssetBundle(binary); }

        // The bundle's main asset: its own bytes as text.
        public Object mainAsset { get { return data == null ? null : new TextAsset(data) { name = name }; } }
        public Object Load(string name) { return LoadAsset(name, typeof(TextAsset)); }
        public Object Load(string name, Type type) { return LoadAsset(name, type); }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(TextAsset)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            // Asking for text gives null and any other type a new blank named after the asset, so
            // Contains is always false; Unity returns the asset stored in the bundle, or null when
            // it holds none by that name.
            return type.IsAssignableFrom(typeof(TextAsset)) ? null : Placeholder.Make(type, name);
        }
        public bool Contains(string name) { return LoadAsset(name, typeof(TextAsset)) != null; }
        /// <summary>
        /// Only marks the bundle destroyed and ignores the argument; Unity also destroys the assets
        /// loaded from it when the argument is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    // Real HTTP GET or file read, run in the background; poll isDone (or yield it in a coroutine).
    public class WWW : IDisposable
    {
        readonly Task task;
        byte[] data;
        string err;
        volatile bool finished;
        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(() => Fetch(url));
        }

        async Task Fetch(string address)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(address, UriKind.Absolute, out uri) || uri.IsFile) data = File.ReadAllBytes(uri != null && uri.IsFile ? uri.LocalPath : address);
                else
                    using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(20) })
                    using (System.Net.Http.HttpResponseMessage r = await client.GetAsync(uri))
                    {
                        data = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
            }
            catch (Exception e) { err = e.Message; data = null; }
            finally { finished = true; }
        }

        public bool isDone { get { return finished; } }
        /// <summary>
        /// Jumps from 0 to 1 when the fetch ends, unlike Unity, which reports the share downloaded
        /// so far.
        /// </summary>
        public float progress { get { return finished ? 1f : 0f; } }
        public string error { get { return finished ? err : null; } }
        public byte[] bytes { get { return finished && data != null ? data : new byte[0]; } }
        public string text { get { return finished && data != null ? Encoding.UTF8.GetString(data) : ""; } }
        public Texture2D texture
        {
            get { Texture2D t = new Texture2D(); if (finished && data != null) t.LoadImage(data); return t; }
        }
        public AssetBundle assetBundle { get { return finished && data != null ? AssetBundle.LoadFromMemory(data) : null; } }
        /// <summary>
        /// Does nothing, so a running fetch carries on to its end; Unity aborts an unfinished
        /// download on Dispose.
        /// </summary>
        public void Dispose() { }
    }
}
