/*
 * Turns animation events of a boss intro into battle messages: it raises the dialog and show-end
 * events, switches the boss room camera, resumes every animator in Ani and tells the level manager
 * the stage has ended.
 */
using UnityEngine;

public class telvano_helper : MonoBehaviour {
	public Animator[] Ani;
    public GameObject BossRoomCam;
	
	public void ShowDialog(int index)
	{
        if (BattleMsgCenter.ShowDialogHandler != null)
        {
            BattleEventArgs r = new BattleEventArgs();
            // The dialog index is sent under the key "state".
            r.Arg.Add("state", index);
            BattleMsgCenter.ShowDialogHandler(this.gameObject, r);
		}
	}
	
	public void ShowEnd()
	{
        if (BattleMsgCenter.BossShowEndHandler != null)
        {
			
            // Listeners get this object as the sender and null as the arguments.
            BattleMsgCenter.BossShowEndHandler(this.gameObject, null);
		}
	}

    public void ShowEndCam()
    {
        // The camera is hidden only if one is assigned; the show-end event is raised either way.
        if(BossRoomCam)
        {
            BossRoomCam.SetActive(false);
        }

        if (BattleMsgCenter.BossShowEndHandler != null)
        {

            BattleMsgCenter.BossShowEndHandler(this.gameObject, null);
        }
    }

    void ContinuePlay()
    {

        BossRoomCam.SetActive(true);

        AniContinue();
    }

    public void AniContinue()
    {
        // Each animator in Ani gets the Continue trigger, so the array must be assigned.
        foreach (Animator ani in Ani)
        { 
         ani.SetTrigger("Continue");
        }
    }

    public void StageEnd()
    {
        LevelStageManager.Ins.OnBattleAccout(true);
    }
}
