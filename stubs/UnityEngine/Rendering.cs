// Part of the engine stand-in (UnityEngine): renderers, camera, particles, screen and device info; they hold their values, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material mat;
        Material[] mats;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// isVisible here only checks that the renderer is enabled and its object active, unlike
        /// Unity, where it is true only while some camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        public Material material { get { if (mat == null) mat = new Material(); return mat; } set { mat = value; } }
        /// <summary>
        /// sharedMaterial here is the very object the material getter makes, unlike Unity, where
        /// material gives a per-renderer copy of the shared one.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { mat = value; } }
        public Material[] materials { get { if (mats == null) mats = new[] { material }; return mats; } set { mats = value; } }
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public int positionCount
        {
            get { return points.Count; }
            set { while (points.Count < value) points.Add(Vector3.zero); if (points.Count > value) points.RemoveRange(value, points.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) { if (index >= points.Count) positionCount = index + 1; points[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public void Clear() { }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();
        public Camera() { cameras.Add(this); }
        static IEnumerable<Camera> Live()
        {
            cameras.RemoveAll(c => c.destroyed);
            foreach (Camera c in cameras.ToArray()) if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy) yield return c;
        }
        public static Camera main
        {
            get
            {
                foreach (Camera c in Live()) if (c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera[] allCameras { get { return new List<Camera>(Live()).ToArray(); } }

        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public RenderTexture targetTexture { get; set; }
        /// <summary>
        /// Setting aspect does nothing in this stub, unlike Unity, where it overrides the screen
        /// ratio; the getter always gives Screen.width / Screen.height, 1280 / 720 ≈ 1.78 by
        /// default.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } set { } }
        public void Render() { }

        // An orthographic-style mapping: the screen centre looks at the camera's position.
        float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 local = new Vector3((s.x - Screen.width / 2f) * UnitsPerPixel, (s.y - Screen.height / 2f) * UnitsPerPixel, s.z);
            return transform.position + transform.rotation * local;
        }
        public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward); }
    }


    public class ParticleSystem : Component
    {
        bool playing;
        public bool loop { get; set; } = true;
        public bool enableEmission { get; set; } = true;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public bool isPaused { get; private set; }
        public void Play() { playing = true; isPaused = false; }
        public void Play(bool withChildren) { Play(); if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.Play(); }
        public void Stop() { playing = false; isPaused = false; }
        public void Stop(bool withChildren) { Stop(); if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.Stop(); }
        public void Pause() { isPaused = true; }
        /// <summary>
        /// withChildren is ignored in this stub, unlike Unity, which also pauses child systems when
        /// it is true.
        /// </summary>
        public void Pause(bool withChildren) { Pause(); }
        public void Clear() { }
        public void Clear(bool withChildren) { }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
        public static string graphicsDeviceVersion { get { return "OpenGL ES 2.0 (stand-in)"; } }
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path) { return true; }
        public static bool PlayFullScreenMovie(string path, Color bgColor) { return true; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return true; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return true; }
    }
}
