/*
 * Reports a drag over this object to the BattleNewbieController on Target.
 */
using UnityEngine;

public class UI_Newbie_UserAct : MonoBehaviour 
{
	[SerializeField]
	private GameObject Target;
    [SerializeField]
    private Collider col;
    private Vector2 directMove;
    public bool isDrag = false;

    void Start()
    {
        directMove = Vector2.zero;
    }

    void OnDrag(Vector2 v)
    {
        // Disabling the collider stops further drag events after the first one, and OnDragSuccess
        // also ignores repeats.
        col.enabled = false;
        Target.GetComponent<BattleNewbieController>().OnDragSuccess();

    }

    void OnDragEnd()
    {
        directMove = Vector2.zero;
    }
}
