// Part of the engine stand-in (UnityEngine): Animator, Animation and clips; they store what they are told, nothing is animated.
// An Animation plays its clip each time its object shows (playAutomatically) and on Play; the clip's events call their methods at their times.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> list = new List<AnimationEvent>();
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get { return list.ToArray(); } }
        public void AddEvent(AnimationEvent evt) { list.Add(evt); }

        // a clip of that length whose event at its end calls the method (a view's or scene's clip)
        internal static AnimationClip Ending(float length, string method)
        {
            AnimationClip c = new AnimationClip { length = length };
            c.AddEvent(new AnimationEvent { time = length, functionName = method });
            return c;
        }
    }

    public class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        string playing;
        [System.NonSerialized] bool shown;
        internal int plays;             // each play starts the clip again; events of an earlier play are dropped
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return playing != null; } }
        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        public void AddClip(AnimationClip c, string newName)
        {
            if (c == null) return;
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = c, wrapMode = c.wrapMode });
        }
        public bool Play() { if (clip == null) return false; playing = clip.name; Engine.PlayClip(this, clip); return true; }
        public bool Play(string name)
        {
            AnimationClip c = this[name] != null ? this[name].clip : clip != null && clip.name == name ? clip : null;
            if (c == null) return false;
            playing = name;
            Engine.PlayClip(this, c);
            return true;
        }

        internal void Show(bool now)
        {
            if (now && !shown && playAutomatically) Play();
            shown = now;
        }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        /// <summary>
        /// The stored name must match exactly here; Unity also accepts the layer-qualified form,
        /// such as "Base Layer.Idle".
        /// </summary>
        public bool IsName(string name) { return stateName != null && stateName == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string state;
        public float speed { get; set; } = 1f;

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void Play(string stateName) { state = stateName; }
        public void Rebind() { parameters.Clear(); triggers.Clear(); state = null; }
        /// <summary>
        /// The layer index is ignored, and the state reported is only the last name passed to Play,
        /// unlike Unity, where the controller's state machine moves between states by itself on
        /// triggers and parameters.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { stateName = state }; }
    }

    public class AnimationCurve
    {
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys { get; set; } = new Keyframe[0];
        /// <summary>
        /// Keys are joined by straight lines, unlike Unity, which curves between keys along their
        /// tangents; before the first key and after the last, the end value is held.
        /// </summary>
        public float Evaluate(float time)
        {
            Keyframe[] k = keys;
            if (k.Length == 0) return 0f;
            if (time <= k[0].time) return k[0].value;
            for (int i = 1; i < k.Length; i++)
                if (time <= k[i].time)
                {
                    float span = k[i].time - k[i - 1].time;
                    return Mathf.Lerp(k[i - 1].value, k[i].value, span <= 0f ? 1f : (time - k[i - 1].time) / span);
                }
            return k[k.Length - 1].value;
        }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }
}
