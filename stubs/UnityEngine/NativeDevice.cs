// Platform stand-in: the device's native side (the Android activity and its sign-in, billing,
// share, web view, push and float view services), reached through AndroidJavaObject.Call.
// Sign-in answers with an identity of its own making; billing always answers unpaid unless a
// test sets PayAnswer; a share is answered as on a device with QQ and WeChat installed, where the
// share completes; a web view is closed at once (the app pauses and resumes); every other call is recorded.
// Answers go back a frame later by SendMessage to the receiver object, as a device's UnitySendMessage does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class NativeDevice
    {
        // Name of the object that takes the answers, or of a script on it.
        public static string Receiver = "SDKInstance";
        // Answer to buyProduct: "1" is the unpaid answer. Only a test sets another.
        public static string PayAnswer = "1";
        // Every call in order, as "class.method(arg,...)".
        public static readonly List<string> Calls = new List<string>();

        static readonly Queue<string[]> answers = new Queue<string[]>();
        static AndroidJavaObject activity;
        static string uid;

        internal static AndroidJavaObject Activity()
        {
            if (activity == null)
            {
                activity = new AndroidJavaObject("currentActivity");
                GameObject go = new GameObject("NativeDevice");
                Object.DontDestroyOnLoad(go);
                go.AddComponent<NativeDeviceLoop>();
                // The activity reports its hardware once it is up (the engine's first frame, as the app starts):
                // version;system;hardware;carrier;network;width;height;density;channel;uuid;cpu*cores;memory;gpu;login channel
                Answer("OnDeviceInfoNotify", "1.0;Android 10;Generic Android Device;none;wifi;1280;720;2.0;0;"
                    + Guid.NewGuid().ToString("N") + ";generic*4;2097152;;0");
            }
            return activity;
        }

        internal static void Call(string className, string method, object[] args)
        {
            string call = className + "." + method + "(" + string.Join(",", args) + ")";
            Calls.Add(call);
            Debug.Log("[device] " + call);
            switch (method)
            {
                case "login":
                case "LoginWithLocalInfo":
                    if (uid == null) uid = "dev" + Guid.NewGuid().ToString("N").Substring(0, 12);
                    Answer("OnLoginNotify", uid + ";" + Guid.NewGuid().ToString("N") + ";" + DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                    break;
                case "showwebview":
                    // the web view covers the game until the user closes it: the app pauses, then resumes
                    Answer("OnApplicationPause", "True");
                    Answer("OnApplicationPause", "False");
                    break;
                case "buyProduct":
                    Answer("OnPayNotify", PayAnswer);
                    break;
                case "CheckPlatformInstalled":
                    // both QQ and WeChat are installed
                    Answer("OnInstallNotify", "0");
                    break;
                case "sharePhoto":
                case "QQandWXInviteFriends":
                case "sendHeart":
                    // the share completes; a photo's answer carries its tag (the text after the image's path)
                    string arg = method == "sharePhoto" && args.Length > 0 ? args[0].ToString() : "";
                    Answer("OnShareNotify", arg.Substring(arg.IndexOf('&') + 1));
                    break;
            }
        }

        static void Answer(string method, string value)
        {
            lock (answers) answers.Enqueue(new[] { method, value });
        }

        internal static void Deliver()
        {
            List<string[]> due = new List<string[]>();
            lock (answers) while (answers.Count > 0) due.Add(answers.Dequeue());
            foreach (string[] a in due)
            {
                if (a[0] == "OnApplicationPause")
                {
                    // the engine tells every active object
                    foreach (GameObject go in Engine.SceneObjects()) Engine.Send(go, a[0], bool.Parse(a[1]));
                    continue;
                }
                GameObject target = GameObject.Find(Receiver);
                if (target == null)
                    foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                        if (b.GetType().Name == Receiver) { target = b.gameObject; break; }
                Debug.Log("[device] answer " + a[0] + "(" + a[1] + ")");
                if (target != null) target.SendMessage(a[0], a[1], SendMessageOptions.DontRequireReceiver);
                else Debug.LogWarning("[device] no receiver " + Receiver + " for " + a[0]);
            }
        }
    }

    class NativeDeviceLoop : MonoBehaviour
    {
        void Update() { NativeDevice.Deliver(); }
    }
}
