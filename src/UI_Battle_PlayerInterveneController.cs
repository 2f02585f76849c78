/*
 * Drives the skill button for the player's right dragon. Start hides the button when there is no
 * right dragon. Otherwise it subscribes to AidCDHandler, whose events carry the remaining and
 * maximum cooldown. SetInterveneTime turns these into a fill ratio, a seconds label, the collider
 * state and a ready particle. A click raises DragonInterveneHandler only when the ratio rounds to
 * zero.
 */
using UnityEngine;

public class UI_Battle_PlayerInterveneController : MonoBehaviour
{
    [SerializeField]
    private GameObject energysprite;
    [SerializeField]
    private UISprite skill;
    [SerializeField]
    private ParticleSystem particle;
    [SerializeField]
    private UILabel labTime;


    UISprite skillCd;
    private Collider boxcollider;
    private bool canUse = false;
    public bool isSkill = false;
    private float spVal = 0f;

    void Start()
    {
        // The icon is set before the right-dragon check, so the particle material is set up even
        // when the button ends up hidden.
        UpdateSkillIcon("icon_850000");
        if (BattleDataClass.playerData.rightDragon == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        skillCd = energysprite.GetComponent<UISprite>();
        BattleMsgCenter.AidCDHandler += SetInterveneTime;
        boxcollider = GetComponent<Collider>();
        skillCd.fillAmount = spVal;
        canUse = true;
        labTime.text = string.Empty;
    }

    private void SetInterveneTime(GameObject sender, BattleEventArgs e)
    {
        float now = (float) e.Arg["now_time"];
        float max = (float)e.Arg["max_time"];
        // r is the share of cooldown still left: now 6 of max 10 gives 0.6. The fill therefore
        // shrinks and reaches 0 when the skill is ready.
        float r = (now / max);
        // Nothing is updated unless the ratio changes, so repeated events with the same values
        // leave the label and collider alone.
        if (r != spVal)
        {
            spVal = r;
            skillCd.fillAmount = spVal;
            if (now > 0)
            {
                labTime.text = Mathf.RoundToInt(now).ToString() + "s";
            }
            else
            {
                labTime.text = string.Empty;
            }

            // While any cooldown remains, the collider is off so the button cannot be pressed. At
            // zero it is turned on and the particle is shown.
            if (spVal > 0f)
            {
                boxcollider.enabled = false;
                if (particle.gameObject.activeSelf)
                {
                    particle.gameObject.SetActive(false);
                }
            }
            else
            {
                boxcollider.enabled = true;
                particle.gameObject.SetActive(true);
            }
        }
    }

    public void UpdateSkillIcon(string icon)
    {
        skill.spriteName = icon;
        // Maps the sprite's pixel rectangle in a 1024 by 1024 atlas to UV space, with y flipped so
        // it counts from the bottom. For example, a sprite at x 256, y 0 and 128 high gives an
        // offset of (0.25, 0.875).
        particle.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2((skill.GetAtlasSprite().x * 1f) / 1024f, 1f - (skill.GetAtlasSprite().y * 1f + skill.GetAtlasSprite().height * 1f) / 1024f));
        particle.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2((skill.GetAtlasSprite().width * 1f) / 1024f, (skill.GetAtlasSprite().height * 1f) / 1024f));
    }

    void OnDestroy()
    {
        BattleMsgCenter.AidCDHandler -= SetInterveneTime;
    }

    void SkillButtonEnable()
    {
        boxcollider.enabled = true;
    }

    void SkillButtonDisable()
    {
        boxcollider.enabled = false;
    }

    /// <summary>
    /// 点击技能按钮
    /// </summary>
    void OnClick()
    {
        // Rounding lets any ratio below 0.5 pass this check; 0.4, for example, rounds to 0.
        if (Mathf.Round(spVal) > 0f)
        {
            return;
        }
        if (BattleMsgCenter.DragonInterveneHandler != null)
        {
            BattleMsgCenter.DragonInterveneHandler(this.gameObject, null);
        }
    }

}
