// Part of the NGUI replacement (a stand-in for the NGUI UI library): grids, tables, scroll views and the spring that moves a panel.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A container that lays out its active children at start, and again on the frame after repositionNow is set.</summary>
public abstract class UILayoutBase : MonoBehaviour
{
    /// <summary>Set to lay the children out again on the next frame.</summary>
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i)
            if (t.GetChild(i).gameObject.activeSelf) children.Add(t.GetChild(i));
        Place(children);
    }

    protected abstract void Place(List<Transform> children);
}

/// <summary>Places its active children in equal cells, row by row (or column by column), maxPerLine to a line (0: no limit).</summary>
public class UIGrid : UILayoutBase
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Orders the children when set (or when sorting is Custom).</summary>
    public System.Comparison<Transform> onCustomSort;

    protected override void Place(List<Transform> children)
    {
        if (onCustomSort != null) children.Sort(onCustomSort);
        else if (sorting == Sorting.Alphabetic) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

        for (int i = 0; i < children.Count; ++i)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            int col = arrangement == Arrangement.Horizontal ? cell : line;
            int row = arrangement == Arrangement.Horizontal ? line : cell;
            Vector3 pos = children[i].localPosition;
            children[i].localPosition = new Vector3(col * cellWidth, -row * cellHeight, pos.z);
        }
    }
}

/// <summary>Places its active children in rows of columns (0: one row), each cell as big as the widest child of its
/// column and the tallest of its row (a child's size is that of its widget, or of the first widget under it).</summary>
public class UITable : UILayoutBase
{
    public int columns;

    protected override void Place(List<Transform> children)
    {
        int cols = columns > 0 ? columns : Mathf.Max(1, children.Count);
        int rows = (children.Count + cols - 1) / cols;
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < children.Count; ++i)
        {
            UIWidget w = children[i].GetComponentInChildren<UIWidget>();
            if (w == null) continue;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], w.width);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], w.height);
        }
        float y = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < children.Count; ++c)
            {
                Transform child = children[r * cols + c];
                child.localPosition = new Vector3(x, y, child.localPosition.z);
                x += colWidth[c];
            }
            y -= rowHeight[r];
        }
    }
}

/// <summary>A scrolled area: its transform is the scroll offset, mirrored by the panel's clipOffset.</summary>
public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    /// <summary>Called when a drag of the content ends.</summary>
    public OnDragNotification onDragFinished;

    bool mStarted;
    Vector3 mStartPosition;
    Vector2 mStartClip;

    void Awake() { Remember(); }

    void Remember()
    {
        if (mStarted) return;
        mStarted = true;
        mStartPosition = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) mStartClip = panel.clipOffset;
    }

    /// <summary>Scrolls back to the start.</summary>
    public void ResetPosition()
    {
        Remember();
        DisableSpring();
        transform.localPosition = mStartPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = mStartClip;
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }
}

/// <summary>Lets dragging this object scroll the given scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

/// <summary>Springs a panel's object to a local position, keeping what the panel shows in step, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, RealTime.deltaTime);
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        t.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
        if (!done) return;
        enabled = false;
        if (onFinished != null) onFinished();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = NGUITools.AddMissingComponent<SpringPanel>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>Turns an object when the mouse drags it; the game only keeps a reference.</summary>
public class SpinWithMouse : MonoBehaviour { }
