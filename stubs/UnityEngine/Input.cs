// Part of the engine stand-in (UnityEngine): input; no device is attached, so nothing is pressed or touched unless a host
// sets it: Press puts one finger (mouse button 0) down at a screen point or moves it there, Lift takes it away.
namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        static bool pressed;
        static int downFrame = -1, upFrame = -1;   // the frames that see the press begin and end
        public static void Press(Vector3 screenPoint)
        {
            if (!pressed) downFrame = Time.frameCount + 1;
            pressed = true;
            mousePosition = screenPoint;
        }
        public static void Lift()
        {
            if (pressed) upFrame = Time.frameCount + 1;
            pressed = false;
        }
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed && Time.frameCount == downFrame; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !pressed && Time.frameCount == upFrame; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
