/*
 * Destroys its own GameObject about 1.5 seconds after Awake, counting fifteen 0.1-second ticks.
 */
using UnityEngine;

public class DragonFoodDel : MonoBehaviour 
{
    private int timeCount;    
    
    void Awake()
    {
        timeCount = 0;
        InvokeRepeating("FoodEffect", 0, 0.1f);
    }

    void FoodEffect()
    {
        timeCount++;
        if (timeCount >= 15)
        {
            CancelInvoke("FoodEffect");
            Destroy(gameObject);            
        }
    }
}
