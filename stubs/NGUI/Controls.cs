// Part of the NGUI replacement (a stand-in for the NGUI UI library): buttons, toggles, inputs, sliders, sound/animation triggers and the UI camera.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A button's look state. A button clicks while enabled and its collider (or, without one, its own switch) is on.</summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public State state = State.Normal;

    bool mEnabled = true;

    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col != null ? col.enabled : mEnabled;
        }
        set
        {
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            state = value ? State.Normal : State.Disabled;
        }
    }
}

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    string mNormalSprite;

    /// <summary>The sprite shown at rest; setting it changes the sprite on this object.</summary>
    public string normalSprite
    {
        get
        {
            if (mNormalSprite == null) { UISprite sp = GetComponent<UISprite>(); if (sp != null) mNormalSprite = sp.spriteName; }
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            UISprite sp = GetComponent<UISprite>();
            if (sp != null) sp.spriteName = value;
        }
    }

    /// <summary>A click: runs onClick with current set, unless the button is disabled.</summary>
    public void OnClick()
    {
        if (!isEnabled) return;
        UIButton before = current;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = before; }
    }
}

/// <summary>An on/off switch; toggles sharing a non-zero group let only one be on.</summary>
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange list is running.</summary>
    public static UIToggle current;

    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mValue;

    public bool value { get { return mValue; } set { Set(value); } }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    public void Set(bool state)
    {
        if (state == mValue) return;
        if (state && group != 0)
            foreach (UIToggle other in list.ToArray())
                if (other != this && other.group == group) other.Set(false);
        mValue = state;
        UIToggle before = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = before; }
    }

    /// <summary>A click: flips the value; in a group a toggle that is on stays on.</summary>
    public void OnClick()
    {
        if (!enabled || (group != 0 && mValue)) return;
        value = !mValue;
    }
}

/// <summary>A text field; a new value runs onChange.</summary>
public class UIInput : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (value == mValue) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
}

/// <summary>A 0..1 bar; with numberOfSteps above 1 the value snaps to that many even steps. A new value runs onChange,
/// and so does its start: the listeners learn the value it starts with.</summary>
public class UIProgressBar : MonoBehaviour
{
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] float mValue = 1f;

    void Start() { EventDelegate.Execute(onChange); }

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
            if (v == mValue) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : UIProgressBar { }

/// <summary>Plays its clip when asked.</summary>
public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;

    public void Play()
    {
        if (audioClip != null) AudioSource.PlayClipAtPoint(audioClip, transform.position);
    }
}

/// <summary>Plays an animation on click; the game only switches it off.</summary>
public class UIPlayAnimation : MonoBehaviour { }

/// <summary>Marks the camera that draws the UI.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>The UI camera that handled the latest event; the last UI camera to wake up.</summary>
    public static Camera currentCamera;

    void Awake() { Camera cam = GetComponent<Camera>(); if (cam != null) currentCamera = cam; }
}
