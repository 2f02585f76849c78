/*
 * Drives the dragon-switch button: it shows the switch cooldown as a fill sprite and a seconds
 * label, keeps the dragon icon current and raises the click event only once the cooldown is done.
 * Start hides the button when the player has no second actor; otherwise it subscribes to the
 * cooldown, switch-start and relive events, which OnDestroy removes. spVal is the cooldown ratio
 * shared between UpdateButtonCD, which writes it, and OnClick, which reads it.
 */
using UnityEngine;

public class UI_Battle_DragonChangeController : MonoBehaviour
{
    [SerializeField]
    private UISprite energysprite;//Cd进度
    [SerializeField]
    private UISprite dragonIcon;
    [SerializeField]
    private UILabel labTime;
    [SerializeField]
    private ParticleSystem particle;//冷却完成的光波特效

    private Collider boxcollider;
    /// <summary>
    /// A value of 1 means the cooldown has finished and a click is allowed. It starts at 1, so the
    /// button works before any cooldown event arrives.
    /// </summary>
    private float spVal = 1.0f;                                //记录当前换龙cd比例

    void Start()
    {
        if(BattleDataClass.playerData.actor2 == null)
        {
            gameObject.SetActive(false);
            return;
        }
        BattleMsgCenter.SwitchDragonCDHandler += UpdateButtonCD;
        BattleMsgCenter.StartSwitchDragonHandler += UpdateIconSprite;
        BattleMsgCenter.PlayerReliveSuccessHandler += ResetDragonChangeInfo;
        boxcollider = GetComponent<Collider>();
        energysprite.fillAmount = 0.0f;
	    labTime.text = string.Empty;
	    UpdateIconSprite(null,null);
    }

    void OnDestroy()
    {
        BattleMsgCenter.SwitchDragonCDHandler -= UpdateButtonCD;
        BattleMsgCenter.StartSwitchDragonHandler -= UpdateIconSprite;
        BattleMsgCenter.PlayerReliveSuccessHandler -= ResetDragonChangeInfo;
    }

    private void ResetDragonChangeInfo(GameObject sender, BattleEventArgs e)
    {
        // After a relive the cooldown counts as finished, so the button is usable at once and
        // shows an empty fill and label.
        spVal = 1f;
        energysprite.fillAmount = 0f;
        labTime.text = string.Empty;
        UpdateIconSprite(null, null);
    }

    public void UpdateSkillIcon(string icon)
    {
        dragonIcon.spriteName = icon;
    }


    /// <summary>
    /// 点击换龙按钮事件
    /// </summary>
    void OnClick()
    {
        if(spVal>=1)        
        {
            if(BattleMsgCenter.ClickSwitchDragonButtonHandler != null)
            {
                BattleMsgCenter.ClickSwitchDragonButtonHandler(BattleSceneStaticRef.instance.Me, null);
            }
        }            
    }

    /// <summary>
    /// 修改换龙cd撞表
    /// </summary>
    private void UpdateButtonCD(GameObject go,BattleEventArgs args)
    {
            // The arguments must be boxed floats, because these unboxing casts throw if another
            // numeric type was stored.
            float val = (float)args.Arg["now_time"];
            float maxval = (float)args.Arg["max_time"];
            // This is the ratio of time already elapsed. Example: now 3 of max 10 gives 0.7, so
            // the fill becomes 0.3 and the label reads 3s. Now 0 gives 1, which empties the fill
            // and label and re-enables the click.
            float spValue = (maxval - val) / maxval;
            
            Debuger.LogWarning(val+"  "+maxval+" "+spValue+" "+spVal);
            if (spValue!= spVal)
            {
                spVal= spValue;
                if (1f-spVal != energysprite.fillAmount)
                {
                    // The seconds label is blank both when the cooldown is over and when it has
                    // just started at its full length.
                    if (val> 0 && val!= maxval)
                    {
                        labTime.text = Mathf.RoundToInt(val).ToString() + "s";
                    }
                    else
                    {
                        labTime.text = string.Empty;
                    }
                    energysprite.fillAmount=1f-spVal;
                    if (spVal < 1)
                    {
                        return;
                    }
                }
            }
    }

    void UpdateIconSprite(GameObject go, BattleEventArgs args)
    {
        // The icon is read fresh from unactorData on each call, so it follows the player data
        // whenever a switch starts or a relive resets the button.
        UpdateSkillIcon(BattleDataClass.playerData.unactorData.dragonIcon);
    }
}
