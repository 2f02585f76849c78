/*
 * Drives the current dragon's skill button. It listens for SP changes, dragon switches and
 * successful revives; switches and revives reload the icon from the first entry of
 * curDragonSkillList. UpdatePlayerSp turns the remaining and maximum cooldown into a ready ratio.
 * That ratio drives the progress ring and seconds label, and the particle appears at full charge.
 * A click raises DragonSkillHandler only once the ratio reaches 1.
 */
using UnityEngine;

public class UI_Battle_SkillController : MonoBehaviour
{
    [SerializeField]
    private UISprite energysprite; //加点按钮上的圆形进度条
    [SerializeField]
    private UISprite skill;
    [SerializeField]
    private ParticleSystem particle;
    [SerializeField]
    private UILabel labTime;

    private float spVal = 0; //圆形进度条的值
    private Collider boxcollider;

    void Start()
    {
        BattleMsgCenter.PlayerSPChangeHandler += UpdatePlayerSp;
        BattleMsgCenter.StartSwitchDragonHandler += UpdateIconSprite;
        BattleMsgCenter.PlayerReliveSuccessHandler += ResetSkillInfo;
        boxcollider = GetComponent<Collider>();
        energysprite.fillAmount = 0;
        // curDragonSkillList must hold at least one skill before Start runs, because index 0 is
        // read here.
        UpdateSkillIcon(BattleDataClass.playerData.curDragonSkillList[0].m_sIcon);
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerSPChangeHandler -= UpdatePlayerSp;
        BattleMsgCenter.StartSwitchDragonHandler -= UpdateIconSprite;
        BattleMsgCenter.PlayerReliveSuccessHandler -= ResetSkillInfo;
    }

    private void ResetSkillInfo(GameObject sender,BattleEventArgs e)
    {
        UpdateSkillIcon(BattleDataClass.playerData.curDragonSkillList[0].m_sIcon);
    }
    public void UpdateSkillIcon(string icon)
    {
        skill.spriteName = icon;
        // Crops the particle texture to the sprite's rectangle in a 1024-pixel atlas, flipping y
        // for UV space.
        particle.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2((skill.GetAtlasSprite().x * 1f) / 1024f, 1f - (skill.GetAtlasSprite().y * 1f + skill.GetAtlasSprite().height * 1f) / 1024f));
        particle.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2((skill.GetAtlasSprite().width * 1f) / 1024f, (skill.GetAtlasSprite().height * 1f) / 1024f));
    }

    /// <summary>
    /// 切换龙 更新技能
    /// </summary>
    /// <param name="go"></param>
    /// <param name="args"></param>
    private void UpdateIconSprite(GameObject go, BattleEventArgs args)
    {
        UpdateSkillIcon(BattleDataClass.playerData.curDragonSkillList[0].m_sIcon);
    }


    //点击技能按钮
    void OnClick()
    {
        // UpdatePlayerSp never turns the collider off, so this check is what stops clicks before
        // the skill is fully charged.
        if (spVal < 1)
        {
            return;
        }
        if (BattleMsgCenter.DragonSkillHandler != null)
        {
            BattleMsgCenter.DragonSkillHandler(BattleSceneStaticRef.instance.Me, null);
        }
    }

    void OnBossStageStart(GameObject go, BattleEventArgs args)
    {
        SkillButtonDisable();
        Invoke("SkillButtonEnable", 2f);
    }

    void SkillButtonDisable()
    {
        boxcollider.enabled = false;
    }
    void SkillButtonEnable()
    {
        boxcollider.enabled = true;
    }


    private void UpdatePlayerSp(GameObject go, BattleEventArgs args)
    {
        float now = (float)args.Arg["FCDTime"];
        float max = (float)args.Arg["MaxCDTime"];
        // r is the elapsed share: now 3 of max 10 gives 0.7, and it reaches 1 when now is 0. The
        // ring shows 1 - r, the part still remaining, which here is 0.3.
        float r = (max - now) / max;
        if (r != spVal)
        {
            spVal = r;

            // The label, ring and particle are only touched when the ring value would actually
            // change.
            if (1f - spVal != energysprite.fillAmount)
            {
                if (now > 0)
                {
                    labTime.text = Mathf.RoundToInt(now).ToString() + "s";
                }
                else
                {
                    labTime.text = string.Empty;
                }
                energysprite.fillAmount = 1f - spVal;
                if (spVal < 1)
                {
                    if (particle.gameObject.activeSelf)
                    {
                        particle.gameObject.SetActive(false);
                    }
                }
                else
                {
                    particle.gameObject.SetActive(true);
                }
            }
        }
    }
}
