/*
 * Turns a horizontal one-finger swipe on Android or iOS into a map page change in CLevel_menu_C,
 * and does nothing while the newbie guide object is active. A Moved touch whose x delta goes
 * beyond 10 sets a direction. A left swipe calls NextMapClick and a right swipe calls
 * PreviousMapClick, each only if the matching arrow button is active. m_IsStarting then blocks
 * further swipes until it is set back to false, and the static Instanse exposes this component for
 * that.
 */
using UnityEngine;

public class CFingerTouchMove : MonoBehaviour
{
    //触摸移动的方向
    public enum TouchMove
    {
        Left = 1,
        Right = 2,
        Stop = 3,
    }
    public GameObject m_TouchObj;

    private TouchMove m_touchDir;
    /// <summary>
    /// 是否开始移动
    /// </summary>
    public bool m_IsStarting;

    public static CFingerTouchMove Instanse;
    // Use this for initialization
    void Start()
    {
        Instanse = this;
        m_touchDir = TouchMove.Stop;
        m_IsStarting = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (UI_NewbieGuide_Controller.getins.gameObject.activeSelf)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            //单点触摸, 左右滑动切换地图
            if (CLevel_menu_C.Instanse != null && !m_IsStarting)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.touchCount == 1)
                    {
                        float sign;
                        if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        {
                            sign = Input.GetTouch(0).deltaPosition.x;
                            // Example: an x delta of -15 gives Left, 15 gives Right, and anything
                            // from -10 to 10 gives Stop.
                            if (sign < -10)
                            {
                                m_touchDir = TouchMove.Left;
                            }
                            else if (sign > 10)
                            {
                                m_touchDir = TouchMove.Right;
                            }
                            else
                            {
                                m_touchDir = TouchMove.Stop;
                            }
                        }
                    }

                    // A finger held still clears any pending direction, so that direction is not
                    // acted on in a later frame.
                    if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                    { //当手指停住的时候
                        m_touchDir = TouchMove.Stop;
                    }
                }

                if (m_touchDir != TouchMove.Stop)
                {
                    if (m_touchDir == TouchMove.Left)
                    {
                        if (CLevel_menu_C.Instanse.m_RightClickBtn.gameObject.activeSelf)
                        {
                            // The direction is cleared and the lock set before the menu call, so
                            // one swipe changes the map only once.
                            m_IsStarting = true;
                            m_touchDir = TouchMove.Stop;
                            CLevel_menu_C.Instanse.NextMapClick();
                        }
                    }
                    else if (m_touchDir == TouchMove.Right)
                    {
                        if (CLevel_menu_C.Instanse.m_LeftClickBtn.gameObject.activeSelf)
                        {
                            m_IsStarting = true;
                            m_touchDir = TouchMove.Stop;
                            CLevel_menu_C.Instanse.PreviousMapClick();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing the static reference keeps other code from reaching a destroyed component.
    /// </summary>
    void OnDestroy()
    {
        Instanse = null;
    }
}
