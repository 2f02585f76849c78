// Part of the NGUI replacement (a stand-in for the NGUI UI library): tweens, the typewriter and animation playback.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Moves a value from its start (factor 0) to its end (factor 1) over duration seconds, frame by frame.
/// Once stops at the end and then runs onFinished; Loop starts over; PingPong turns back at each end.</summary>
public class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    /// <summary>The tween whose onFinished list is running.</summary>
    public static UITweener current;

    public Style style = Style.Once;
    /// <summary>When true the tween runs on real time, so it goes on while the game is paused.</summary>
    public bool ignoreTimeScale = true;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;

    void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f) mFactor -= (float)System.Math.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
            mFactor = Mathf.Clamp01(mFactor);
        }
        else if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor);
            enabled = false;
            UITweener before = current;
            current = this;
            try { EventDelegate.Execute(onFinished); }
            finally { current = before; }
            return;
        }
        OnUpdate(mFactor);
    }

    /// <summary>Applies the value at this point (0..1) of the tween; a bare tweener moves nothing.</summary>
    protected virtual void OnUpdate(float factor) { }

    public void PlayForward() { mDirection = 1f; enabled = true; }

    public void PlayReverse() { mDirection = -1f; enabled = true; }

    /// <summary>Goes back to the start of the current direction and applies it.</summary>
    public void ResetToBeginning()
    {
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }

    /// <summary>Gets or adds the tween on the object and starts it forward from the beginning;
    /// with no duration the caller applies the end at once.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = NGUITools.AddMissingComponent<T>(go);
        comp.duration = duration;
        comp.mFactor = duration > 0f ? 0f : 1f;
        comp.mDirection = 1f;
        comp.enabled = duration > 0f;
        return comp;
    }
}

/// <summary>Tweens the alpha of the widget or panel on its object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float mValue = 1f;

    public float value
    {
        get { UIRect rect = GetComponent<UIRect>(); return rect != null ? rect.alpha : mValue; }
        set { mValue = value; UIRect rect = GetComponent<UIRect>(); if (rect != null) rect.alpha = value; }
    }

    protected override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f) comp.OnUpdate(1f);
        return comp;
    }
}

/// <summary>Tweens the local position of its object.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }

    public void SetStartToCurrentValue() { from = transform.localPosition; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        if (duration <= 0f) comp.OnUpdate(1f);
        return comp;
    }
}

/// <summary>Tweens the local scale of its object.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

/// <summary>Tweens the color of the widget on its object.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w == null) return;
        w.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
            from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
    }
}

/// <summary>Tweens the local rotation of its object.</summary>
public class TweenRotation : UITweener
{
    Quaternion mFrom = Quaternion.identity;
    Quaternion mTo = Quaternion.identity;

    protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Slerp(mFrom, mTo, factor); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.mFrom = go.transform.localRotation;
        comp.mTo = rot;
        if (duration <= 0f) comp.OnUpdate(1f);
        return comp;
    }
}

/// <summary>Types out the text of the label on its object, charsPerSecond letters a second (real time).
/// Text that the game sets while typing goes on typing; once all is shown it runs onFinished and rests until ResetToBeginning.</summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText;
    string mShown;
    float mCount;
    bool mFinished;

    public void ResetToBeginning()
    {
        mLabel = GetComponent<UILabel>();
        if (mLabel == null) return;
        mFullText = mLabel.text;
        mShown = "";
        mCount = 0f;
        mFinished = false;
        mLabel.text = mShown;
    }

    void Update()
    {
        if (mLabel == null) { ResetToBeginning(); if (mLabel == null) return; }
        if (mFinished) return;
        if (mLabel.text != mShown) mFullText = mLabel.text;
        mCount += charsPerSecond * RealTime.deltaTime;
        int n = Mathf.Min(mFullText.Length, (int)mCount);
        mShown = mFullText.Substring(0, n);
        mLabel.text = mShown;
        mFinished = n >= mFullText.Length;
        if (mFinished) EventDelegate.Execute(onFinished);
    }
}

/// <summary>Plays a clip on an Animation.</summary>
public class ActiveAnimation : MonoBehaviour
{
    public static ActiveAnimation Play(Animation anim, string clipName, AnimationOrTween.Direction playDirection)
    {
        anim.Play(clipName);
        return NGUITools.AddMissingComponent<ActiveAnimation>(anim.gameObject);
    }
}

namespace AnimationOrTween
{
    public enum Direction { Forward = 1 }
}
