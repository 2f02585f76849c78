// Platform stand-in: Unity's bridge to Java classes, handing each call on to NativeDevice (the
// device's native side on this machine).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        internal AndroidJavaObject(string className) { this.className = className; }

        // The only static the game reads is UnityPlayer.currentActivity.
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)NativeDevice.Activity();
            return default(T);
        }

        public void Call(string methodName, params object[] args) { NativeDevice.Call(className, methodName, args); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
