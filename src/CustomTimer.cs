/*
 * One-shot timer: after StartScheduleTime, each frame compares real time against the start, and
 * once the interval has passed it calls callBack once and removes this component.
 */
using UnityEngine;

public class CustomTimer : MonoBehaviour
{
    public ScheduleCallBack callBack;
	//调度的时间间隔
    private float scheduleTime = 0; 
    //计时器开始时间
    private float timerStart = 0;
    private bool starting = false;

    public void StartScheduleTime(float time)
    {
        scheduleTime = time;
        timerStart = Time.realtimeSinceStartup; 
        starting = true;
    }
    //方式一通过调度器的Update()方法进行计时器的实现
    void Update()
    {
        if (starting)
	    {
		    UpdateProcess(Time.deltaTime);
	    }
    }
    //方式一计时器实现
    void UpdateProcess(float dt)
    {    
        // realtimeSinceStartup ignores Time.timeScale, so the callback still fires while the game
        // is paused.
        if (Time.realtimeSinceStartup - timerStart >= scheduleTime)
        {
            starting = false;
            if (callBack != null)
            {
                callBack();
            }
            // Destroy(this) removes only this component, not its GameObject.
            Destroy(this);
        }
    }
}
