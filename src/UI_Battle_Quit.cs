/*
 * Pause dialog for leaving or resuming a battle; its label text depends on whether the level's use
 * key is "999". Quit unpauses at once and raises ForceQuitHandler 0.1 seconds later. Continue
 * hides the dialog and only unpauses once a three-step countdown has finished.
 */
using UnityEngine;

public class UI_Battle_Quit : MonoBehaviour
{
    [SerializeField]
    private UI_Battle_CoundDown counddown;

    [SerializeField]
    private UILabel label;

    void Start()
    {
        string textID = GameData.me.sLevel_UseKey.Trim().Equals("999") ? "300071" : "300050";
        label.text = TextClientInfo.GetIns.GetText(textID);
    }

    public void GamePause()
    {
        counddown.StopCound();
    }

    //点了退出选项
    public void ButtonQuit()
    {
        OnCoundDownFinish();
        NGUITools.SetActive(gameObject, false);
        Invoke("QuitGame", 0.1f);
    }

    //继续游戏倒计时
    public void ButtonContinue()
    {
        NGUITools.SetActive(gameObject, false);
        counddown.StartCound(3, 0.4f, OnCoundDownFinish);
    }

    /// <summary>
    /// 继续游戏倒计时完成
    /// </summary>
    private void OnCoundDownFinish()
    {
        // Unpausing needs both the scene reference and its Me object to exist. QuitGame only
        // checks the scene reference.
        if (BattleSceneStaticRef.instance && BattleSceneStaticRef.instance.Me)
        {
            BattleSceneStaticRef.instance.Pause(false);
        }
    }

    private void QuitGame()
    {
        if (BattleSceneStaticRef.instance)
        {
            BattleSceneStaticRef.instance.Pause(false);
        }

        if (BattleMsgCenter.ForceQuitHandler != null)
        {
            BattleMsgCenter.ForceQuitHandler(null, null);
        }
    }
}
