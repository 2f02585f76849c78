using UnityEngine;

/// <summary>
/// Moves the player's dragon by dragging: the dragon follows the pointer's movement since the last
/// frame and stays inside the battle plane. Nothing moves while AllowMove is off (entry animation,
/// boss shows, newbie guide) or while the game is paused.
/// </summary>
public class PlayerControl : PausableObject
{
    public bool AllowMove = true;

    private Vector3 touchLastPosition;

    protected override void UpdateProcess()
    {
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
