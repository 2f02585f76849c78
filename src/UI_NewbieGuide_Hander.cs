/*
 * Shows the pointing hand for a tutorial step: UpdateUI starts a coroutine that looks up the named
 * object, moves the touch point onto it and plays a click or drag animation. The touch point then
 * follows the object every frame until it is destroyed, which hides this panel. The coroutine
 * switches the touch and drag colliders on by game object, and SetCollider switches them by
 * enabled flag, so both must be on for a step to take input.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 点击操作
/// </summary>
public class UI_NewbieGuide_Hander : MonoBehaviour 
{
    #region 组件属性
    [SerializeField]
    private Transform objTouch;
    [SerializeField]
    private Transform hand;
    [SerializeField]
    private BoxCollider[] touchColl;
    [SerializeField]
    private BoxCollider[] dragColl;
    [SerializeField]
    private BoxCollider[] baseColl;
    [SerializeField]
    private Camera newbiecamera;
    [SerializeField]
    private UISprite handSpr;
    [SerializeField]
    private Animator animator;
    #endregion
    private GameObject _objthis;
    public GameObject Objthis
    {
        get
        {
            if (!_objthis)
                _objthis = gameObject;
            return _objthis;
        }
    }

    private void RotatHand()
    {
        // Turns the hand by the quadrant of the touch point: x 150 and y -300 give -180 degrees, x
        // 150 and y 0 give -90, and x 0 and y -300 give 90.
        if (objTouch.localPosition.x > 100 && objTouch.localPosition.y < -250)
        {
            hand.localRotation = Quaternion.Euler(new Vector3(0, 0, -180));
        }
        else if (objTouch.localPosition.x > 100)
        {
            hand.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
        }
        else if (objTouch.localPosition.y < -250)
        {
            hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
        }
        else
        {
            hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
    }
    /// <summary>
    /// 显示手指引导
    /// </summary>
    /// <param name="objName"></param>
    /// <param name="type">0为点击，1为拖动</param>
    public void UpdateUI(string objName, int type)
    {
        // Object name 0 means no target, and the step is skipped.
        if (objName == "0")
        {
            UI_NewbieGuide_Controller.getins.DoGuideNext();
            return;
        }
        Objthis.SetActive(true);
        hand.gameObject.SetActive(false);
        // Stopping all coroutines also ends the follow loop of the previous target before the new
        // search starts.
        StopAllCoroutines();
        StartCoroutine(FindObjectInScene(objName,type));
    }

    IEnumerator FindObjectInScene(string objName,int type)
    {
        int n = 0;
        while (true)
        {
            // baseColl[0] is enabled while searching and disabled once the target is found.
            baseColl[0].enabled = true;
            yield return new WaitForSeconds(0.5f);//延迟一下，防止引导界面被隐藏后还在执行碰撞
            // GameObject.Find only finds active objects; after seven failed lookups, about 3.5
            // seconds, the step is skipped.
            GameObject obj = GameObject.Find(objName);
            if (obj == null)
            {
                n++;
                if (n > 6)
                {
                    UI_NewbieGuide_Controller.getins.DoGuideNext();
                    break;
                }
            }
            else
            {
                UI_NewbieGuide_GuideCamera gCam = obj.GetComponent<UI_NewbieGuide_GuideCamera>();
                Transform objtra = obj.transform;
                // A target carrying UI_NewbieGuide_GuideCamera is rendered by another camera, so
                // its position is projected; otherwise its world position is copied directly.
                if (gCam != null)
                {
                    StartCoroutine(MoveHanderForCamera(objtra, gCam.currentCamera));
                }
                else
                {
                    StartCoroutine(MoveHander(objtra));
                }
                // StartCoroutine runs the move loop up to its first yield before returning, so the
                // touch point is already on the target when RotatHand reads it.
                RotatHand();
                if (type == 1)
                {
                    animator.SetTrigger("Drag");
                    for (int i = 0; i < touchColl.Length; i++)
                    {
                        touchColl[i].gameObject.SetActive(false);
                    }
                    for (int i = 0; i < dragColl.Length; i++)
                    {
                        dragColl[i].gameObject.SetActive(true);
                    }
                    baseColl[0].enabled = false;
                }
                else
                {
                    animator.SetTrigger("Click");
                    for (int i = 0; i < touchColl.Length; i++)
                    {
                        touchColl[i].gameObject.SetActive(true);
                    }
                    for (int i = 0; i < dragColl.Length; i++)
                    {
                        dragColl[i].gameObject.SetActive(false);
                    }
                    baseColl[0].enabled = false;
                }

                hand.gameObject.SetActive(true);
                break;
            }

        }
    }
    IEnumerator MoveHanderForCamera(Transform posTar, Camera gCam)
    {
        GameObject objTar = posTar.gameObject;
        // The loop ends when the target is destroyed, since a destroyed Transform compares as
        // null.
        while (posTar)
        {
            // The target's world position goes to screen space through its own camera, then back
            // to world space through the guide camera, with z flattened to 0.
            Vector3 pos = newbiecamera.ScreenToWorldPoint(gCam.WorldToScreenPoint(posTar.position));
            objTouch.position = new Vector3(pos.x, pos.y, 0);
            // The hand is transparent while the target is inactive.
            handSpr.alpha = NGUITools.GetActive(objTar) ? 1 : 0;
            yield return null;
        }
        Objthis.SetActive(false);
    }
    IEnumerator MoveHander(Transform posTar)
    {
        while (posTar)
        {
            objTouch.position = new Vector3(posTar.position.x, posTar.position.y, 0);
            yield return null;
        }
        Objthis.SetActive(false);
    }

    /// <summary>
    /// 设置碰撞
    /// </summary>
    /// <param name="act"></param>
    public void SetCollider(bool act)
    {
        // Only the enabled flags change here; whether each set is active is decided when the
        // target is found.
        for (int i = 0; i < touchColl.Length; i++)
        {
            touchColl[i].enabled = act;
        }
        for (int i = 0; i < dragColl.Length; i++)
        {
            dragColl[i].enabled = act;
        }
    }

    void OnDisable()
    {
        // Moves the touch point to -1000, -1000 whenever the panel is disabled.
        objTouch.position = new Vector3(-1000,-1000,0);
    }
}
