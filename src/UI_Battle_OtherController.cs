/*
 * Reacts to battle events by showing the relive, boss scene info and victory panels, and handles
 * the pause button. Start subscribes three handlers and OnDestroy removes them. ShowBattleSuccess
 * schedules ShowBattleSuccessOver three seconds later, which hides the success panel and raises
 * BattleVictoryHandler.
 */
using UnityEngine;

public class UI_Battle_OtherController : MonoBehaviour
{
    [SerializeField]
    private GameObject pause;
    [SerializeField]
    private GameObject relive;    
    [SerializeField]
    private GameObject sceneinfo;
    [SerializeField]
    private GameObject success;

    void Start()
    {     
        BattleMsgCenter.ShowReliveHandler += ShowRelive;
        BattleMsgCenter.OnBossShowCameraStartMove += ShowBossSceneInfo;
        BattleMsgCenter.BeforeBattleVictoryHandler += ShowBattleSuccess;
    }

    void OnDestroy()
    {        
        BattleMsgCenter.ShowReliveHandler -= ShowRelive;
        BattleMsgCenter.OnBossShowCameraStartMove -= ShowBossSceneInfo;
        BattleMsgCenter.BeforeBattleVictoryHandler -= ShowBattleSuccess;
    }

    public void ButtonPause()
    {
        NGUITools.SetActive(pause, true);
        pause.GetComponent<UI_Battle_Quit>().GamePause();
        // Setting timeScale to 0 freezes scaled time, so deltaTime-driven motion and Invoke delays
        // halt until it is restored.
        Time.timeScale = 0;
		if(BattleSceneStaticRef.instance && BattleSceneStaticRef.instance.Me)
		{
        	BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = false;
		}
		BattleSceneStaticRef.instance.Pause(true);
    }

    public void ShowRelive(GameObject go,BattleEventArgs args)
    {
        // The score is stored as a boxed float. It is unboxed as float first and then truncated
        // toward zero, so 12.7 becomes 12.
        int score = (int)(float)args.Arg["score"];
        UI_Battle_Relive _relive = relive.GetComponent<UI_Battle_Relive>();
        _relive.UpdateUI(score);        
    }

    public void ShowBossSceneInfo(GameObject go,BattleEventArgs args)
    {
        NGUITools.SetActive(sceneinfo,true);
    }

    public void ShowBattleSuccess(GameObject go, BattleEventArgs args)
    {
        // In Newbie stages nothing is shown or scheduled here, so BattleVictoryHandler is not
        // raised from this class.
        if (AttributeData.GetIns.currentBattleType != EBattleLevelStageType.Newbie)
        {
            UI_Battle_BattlePanelControl.getIns.CloseOpenUIButton(false);//萌新强制引导关卡通关后不显示战斗UI，否则是显示的
            // Activity stages skip the success panel but still get the delayed victory call.
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
            {
                int actualCount = (int) args.Arg["actualCount"];
                int maxCount = (int) args.Arg["maxCount"];
            }
            else
            {
                NGUITools.SetActive(success, true);
            }


            Invoke("ShowBattleSuccessOver", 3f);
        }
    }

    void ShowBattleSuccessOver()
    {
        NGUITools.SetActive(success, false);
        // Null-checked so that a victory with no subscribers does nothing.
        if(BattleMsgCenter.BattleVictoryHandler != null)
        {
            BattleMsgCenter.BattleVictoryHandler(null, null);
        }
    }
}
