using UnityEngine;

/// <summary>
/// Moves the player's dragon by dragging: the dragon follows the pointer's movement since the last
/// frame and stays inside the battle plane. Nothing moves while AllowMove is off (entry animation,
/// boss shows, newbie guide, death) or while the game is paused; the battle's ControlPauseOrResumeHandler turns it on and off.
/// When the battle resumes, AllowMove is as it was at the last frame before the pause (the pause button turns it off).
/// </summary>
public class PlayerControl : PausableObject
{
    public bool AllowMove = true;

    private Vector3 touchLastPosition;
    private bool allowMoveBeforePause = true;

    // the battle's control switch (PlayerManager once the player is ready, on death, switching and victory)
    protected override void OnEnable()
    {
        base.OnEnable();
        BattleMsgCenter.ControlPauseOrResumeHandler += OnControl;
        BattleMsgCenter.GamePauseOrResumeHandler += OnResume;
    }

    protected override void OnDisable()
    {
        BattleMsgCenter.ControlPauseOrResumeHandler -= OnControl;
        BattleMsgCenter.GamePauseOrResumeHandler -= OnResume;
        base.OnDisable();
    }

    private void OnControl(GameObject go, BattleEventArgs e)
    {
        AllowMove = (bool)e.Arg["value"];
    }

    private void OnResume(GameObject go, BattleEventArgs e)
    {
        if (!(bool)e.Arg["value"]) AllowMove = allowMoveBeforePause;
    }

    protected override void UpdateProcess()
    {
        allowMoveBeforePause = AllowMove;
        if (Input.GetMouseButtonDown(0))
        {
            touchLastPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        if (Input.GetMouseButton(0))
        {
            Vector3 worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The press is followed even while movement is locked, so unlocking does not jump.
            if (AllowMove)
            {
                Vector3 pos = transform.position + (worldpos - touchLastPosition);
                pos.x = Mathf.Clamp(pos.x, GameData.gamePlaneData.GamePlane_Left, GameData.gamePlaneData.GamePlane_Right);
                pos.y = Mathf.Clamp(pos.y, GameData.gamePlaneData.GamePlane_Bottom, GameData.gamePlaneData.GamePlane_Top);
                transform.position = pos;
            }
            touchLastPosition = worldpos;
        }
    }
}
