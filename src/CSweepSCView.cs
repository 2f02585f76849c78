using UnityEngine;

/// <summary>
/// 扫荡的滚动界面脚本
/// 里面包含了扫荡的界面相关
/// </summary>
public class CSweepSCView : MonoBehaviour
{
    //UIScrollView,就是我想要扫荡的滚动条
    public GameObject m_scrollview;
    //UILabel，关卡的名称
    public UILabel m_labNameText;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

}
