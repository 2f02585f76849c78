using UnityEngine;

/// <summary>
/// One row of the endless-mode friend ranking; CFWjNum fills its fields.
/// </summary>
public class Sprite_BackWordIte : MonoBehaviour
{
    public UISprite m_SpriteNumBack;
    public UILabel m_RankNum;
    public UITexture m_HeadIcon;
    public UISprite m_vipFrame;
    public UISprite m_QQIcon;
    public UISprite m_weixinIcon;
    public UILabel m_UserLevel;
    public UISprite m_DragonIcon;
    public UILabel m_Score;
}
