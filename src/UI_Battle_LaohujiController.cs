/*
 * Runs the spinning award display for a stage. Each time the object is enabled, it advances to the
 * next awardstage entry, sets the target icon and award texts for that entry's type, fills the
 * reel icons at random and starts actRun, which cycles blur frames until the run time expires and
 * then fades them out. OnStageLotteryOver shows the result effect; after timeForWaitHide seconds,
 * HideStageLottery plays the hide trigger, deactivates the object and tells the battle panel the
 * lottery is closed. A type other than 1 or 2 closes it at once.
 */
using System.Collections;
using UnityEngine;

public class UI_Battle_LaohujiController : MonoBehaviour
{
    /// <summary>
    /// 不依赖战斗进行开发
    /// </summary>
    [SerializeField]
    bool isdevelop = false;
    /// <summary>
    /// Starts at -1 so the first enable reads entry 0. It is never reset, so each activation
    /// consumes the next stage's award.
    /// </summary>
    private int stageIndex = -1;
    private string[] iconArray=new string[]{"head_301","head_302","head_303","head_304","head_305","head_306","head_307","head_308","head_309","head_310", "baoxiang"};
    [SerializeField]
    private UISprite[] iconRandom;
    [SerializeField]
    private UISprite targetIcon;
    private string[] actArray=new string[]{"blur_0","blur_1","blur_2","blur_3","blur_4","blur_5","blur_6","blur_7","blur_8", "blur_9"};
    [SerializeField]
    private UISprite actSprite;
    [SerializeField]
    private UILabel labawardName;//奖励弹出的名字
    [SerializeField]
    private UILabel labawardTip;//奖励弹出的提示
    [SerializeField]
    private GameObject objawardName;//奖励弹出的背景
    [SerializeField]
    private GameObject partRotaEffect;
    [SerializeField]
    private GameObject partRotaShowEffect;
    [SerializeField]
    private float actRunTimeMax;
    [SerializeField]
    private float actRunAlpha;
    [SerializeField]
    private float timeForWaitHide;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private TweenAlpha ta;
    

    /// <summary>
    /// Working copy of actRunTimeMax, refilled on every enable so the serialized length is kept
    /// between spins.
    /// </summary>
    private float _actRunTimeMax;
    private int actindex;
    private int awardType;//道具类型
    void Start()
    {
    }

    void OnEnable()
    {
        _actRunTimeMax = actRunTimeMax;
        // In develop mode the stage lookup is skipped and awardType keeps its previous value, so
        // the reel spins without the award texts being set.
        if(!isdevelop)
        {
            stageIndex ++;
            if(stageIndex < AttributeData.GetIns.mapToAtk_List.awardstage.Count)
            { 
                awardType = AttributeData.GetIns.mapToAtk_List.awardstage[stageIndex].type;
            }
            else
            {
                // Past the end of the list the type falls to 0, which the default case turns into
                // an immediate close.
                awardType = 0;
            }
            
            switch (awardType)
            {
                case 2://万能魔块
                {
                    targetIcon.spriteName = iconArray[iconArray.Length - 1];
                    labawardName.text = TextClientInfo.GetIns.GetText("110110");
                    labawardTip.text = string.Empty;
                    break;
                }
                    
                case 1://宠物
                {  
                    DataTableClass_PetInfo petdata = new DataTableClass_PetInfo(AttributeData.GetIns.mapToAtk_List.awardstage[stageIndex].award,1);
                    targetIcon.spriteName = petdata.petHeadInfo_id;
                    // The text pieces come from GetText by key. The [ffba01]...[-] pair is NGUI
                    // color markup around the pet name.
                    labawardName.text = TextClientInfo.GetIns.GetText("110111")+"[ffba01]" + petdata.petName + "[-]"+TextClientInfo.GetIns.GetText("110112");
                    labawardTip.text = TextClientInfo.GetIns.GetText("110113");
                    break;
                }
                
                default:
                    HideStageLotteryActive();
                    return;
            }
            
        }
        
        

        partRotaShowEffect.SetActive(false);

        for (int i = 0; i < iconRandom.Length; i++)
        {
            // Range(0, 16) yields 0 to 15, and values 10 through 15 all map to the last icon. That
            // gives the last icon 6 chances in 16, against 1 in 16 for each other icon.
            int ran1 = Random.Range(0, 16);
            if(ran1>iconArray.Length-1)
            {  
                iconRandom[i].spriteName = iconArray[iconArray.Length - 1];  
            }
            else
            {
                iconRandom[i].spriteName = iconArray[ran1];
            }
        }


        actSprite.alpha = 1;

        StartCoroutine(actRun());
    }

    IEnumerator actRun()
    {
        partRotaEffect.SetActive(true);
        while (_actRunTimeMax > 0)
        {
            // actindex is not reset, so a new spin continues the frame cycle where the last one
            // stopped.
            int n = actindex % actArray.Length;
            actSprite.spriteName = actArray[n];
            actindex++;
            yield return null;
            _actRunTimeMax -=Time.deltaTime;
        }
        // Fades the blur sprite to alpha 0 over actRunAlpha seconds.
        TweenAlpha.Begin(actSprite.gameObject, actRunAlpha, 0);
        partRotaEffect.SetActive(false);
    }

    void OnStageLotteryOver()//转盘抽奖完成
    {
        partRotaShowEffect.SetActive(true);
        // Invoke finds the method by its name string, so renaming HideStageLottery breaks the
        // delay.
        Invoke("HideStageLottery", timeForWaitHide);
    }

    void HideStageLottery()
    {
        animator.SetTrigger("hide");
        // A pet award waits for the ta fade to finish before deactivating; other awards deactivate
        // right away.
        if (awardType == 1)
        {                
            ta.ResetToBeginning();
            ta.PlayForward();
            ta.SetOnFinished(HideStageLotteryActive);
        }
        else
        {
            HideStageLotteryActive();
        }
        
    }

    public void HideStageLotteryActive()
    {
        // Deactivating also stops any running actRun coroutine; the next OnEnable starts a fresh
        // one.
        gameObject.SetActive(false);
        if(UI_Battle_BattlePanelControl.getIns)
        {
            UI_Battle_BattlePanelControl.getIns.HideStageLottery();
        }
    }
}
