/*
 * Counts frames rendered within each real-time second and draws the last completed count as a
 * label, and the component persists across scene loads.
 */
using UnityEngine;

/// <summary>
/// 类名称：帧速率控件信息类
/// 命名空间：引擎组件类
/// </summary>
public class FPSDisplayScript : MonoBehaviour {
    private float timeA = 0;
    public int fps=0;
    public int lastFPS; //代表的是显示出来的帧数
    public GUIStyle textStyle;
    void Start()
    {
        timeA = Time.realtimeSinceStartup;
        DontDestroyOnLoad(this);
    }
    void Update()
    {
        // Uses Time.realtimeSinceStartup, which ignores timeScale, so the count keeps running
        // while the game is paused.
        if (Time.realtimeSinceStartup - timeA <= 1)//单独统计每一秒内的帧数，方便稳定的统计
        {
            fps++;
        }
        else
        {
            lastFPS = fps + 1; //fps+1是为了保证stope为0的时候代表第一帧已经显示所以要多加个1
            timeA = Time.realtimeSinceStartup;
            fps = 0;
        }
    }
    void OnGUI()
    {
        GUI.Label(new Rect(450, 5, 30, 30), string.Empty + lastFPS, textStyle);
    }
}
