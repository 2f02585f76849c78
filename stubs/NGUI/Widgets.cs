// Part of the NGUI replacement (a stand-in for the NGUI UI library): widgets and panels. They hold their values; nothing is drawn.
using UnityEngine;

/// <summary>Base of widgets and panels: anything with an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    public override float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = Mathf.Clamp01(value); color = c; }
    }

    public Vector2 localSize { get { return new Vector2(width, height); } }

    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    string mText = "";

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public Color effectColor = Color.black;
    public int fontSize = 16;
}

public class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

/// <summary>A sprite atlas. Its art is not shipped, so it holds no sprite rectangles.</summary>
public class UIAtlas : MonoBehaviour { }

/// <summary>Where a sprite sits in its atlas texture, in pixels.</summary>
public class UISpriteData
{
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>The sprite's rectangle in its atlas; blank, as the atlas art is not shipped.</summary>
    public UISpriteData GetAtlasSprite() { return new UISpriteData(); }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;

    /// <summary>Sizes the widget to its texture.</summary>
    public override void MakePixelPerfect()
    {
        if (mainTexture == null) return;
        width = mainTexture.width;
        height = mainTexture.height;
    }
}

public class UIPanel : UIRect
{
    float mAlpha = 1f;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth;
    public Vector2 clipOffset;
    /// <summary>Height of the clipped area.</summary>
    public float height;
}
