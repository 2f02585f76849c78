/*
 * Lays out achievement rows in list slots. SetPos places a row at once, while MovePos sets a goal
 * that Update springs the row toward each frame. Both shift by half of itemHeight before and
 * after, so each call returns the point where the next row starts. The controller chains these
 * returns to stack the main rows and to push rows up or down when children open. Subclasses fill
 * the row through the two UpdateUI overloads and can react to motion in OnMoveStart.
 */
using UnityEngine;

public abstract class UI_Achieve_Base : MonoBehaviour
{
    [SerializeField] protected UILabel labName;
    [SerializeField] protected UILabel labSchidule;
    [SerializeField] private float speed;

    [SerializeField] protected int itemHeight;

    private Transform _trThis;
    public Transform TrThis
    {
        get
        {
            if (_trThis == null)
            {
                _trThis = transform;
            }
            return _trThis;
        }
    }

    private GameObject _objThis;
    public GameObject ObjThis
    {
        get
        {
            if (_objThis == null)
            {
                _objThis = gameObject;
            }
            return _objThis;
        }
    }

    public int achieve_id = -1;
    /// <summary>
    /// desc 1 for upside,-1 for downside;
    /// </summary>
    /// <param name="TargetPos"></param>
    /// <param name="desc"></param>
    public Vector3 MovePos(Vector3 TargetPos,int desc)
    {
        //idle
        if (TargetPos == TrThis.localPosition)
        {
            // When the row already sits at TargetPos, only the next slot is returned: target is
            // left unchanged, the object is not activated and OnMoveStart does not run.
            return new Vector3(TargetPos.x, TargetPos.y + itemHeight / 2 * desc, TargetPos.z);
        }
        //zero, enough
        if (TargetPos == Vector3.zero)
        {
        }
        //depart from two kinds icon
        else
        {
            // Example with itemHeight 100 and desc -1: TargetPos (0,-200,0) becomes the goal
            // (0,-250,0) and (0,-300,0) is returned. A zero TargetPos stays the goal and (0,-50,0)
            // is returned. itemHeight/2 is integer division, so 101 also steps by 50.
            TargetPos = new Vector3(TargetPos.x, TargetPos.y + itemHeight / 2 * desc, TargetPos.z);
        }

        if (!ObjThis.activeSelf)
        {
            ObjThis.SetActive(true);
        }
        target = TargetPos;
        OnMoveStart();
        return new Vector3(TargetPos.x, TargetPos.y + itemHeight / 2 * desc, TargetPos.z);
    }
	// Update is called once per frame
	void Update ()
    {
        // Until MovePos or SetPos runs, target is the zero vector, so the row springs toward its
        // parent's origin.
        if (TrThis.localPosition != target)
        {
            TrThis.localPosition = NGUIMath.SpringLerp(TrThis.localPosition, target, speed, RealTime.deltaTime);
            // The spring only approaches its goal, so this snap makes the position match exactly
            // and ends the per-frame work.
            if (Vector3.Distance(TrThis.localPosition, target) < 0.001)
            {
                TrThis.localPosition = target;
            }
        }
	}
    private Vector3 target;

    public Vector3 SetPos(Vector3 TargetPos)
    {
        //idle
        if (TargetPos == TrThis.localPosition)
        {
            return new Vector3(TargetPos.x,TargetPos.y - itemHeight/2, TargetPos.z);
        }
        if (!ObjThis.activeSelf)
        {
            ObjThis.SetActive(true);
        }        

        //0, enough
        if (TargetPos == Vector3.zero)
        {
        }
        //aim for main upside and child downside
        else
        {
            TargetPos = new Vector3(TargetPos.x, TargetPos.y - itemHeight/2, TargetPos.z);
        }
       
        // Unlike MovePos, this always shifts downward and writes the position directly. Setting
        // target as well keeps Update from pulling the row back.
        TrThis.localPosition = TargetPos;
        target = TargetPos;
        return new Vector3(TargetPos.x, TargetPos.y - itemHeight/2, TargetPos.z);
    }

    public abstract void UpdateUI();
    public abstract void UpdateUI(AchievementBaseClass data);
    public void TakeAchieveAward()
    {

    }

    public virtual void OnMoveStart()
    {
    }
    public void StopMove()
    {
        // Jumps to the current goal and so ends any spring; the controller calls this before
        // reading a row's position.
        TrThis.localPosition = target; 
    }
}
