/*
 * Runs a timed field item. Once SetTime starts the coroutine, the item counts its lifetime down
 * and turns on the flash visual in the last two seconds. It then swaps to the spread visual,
 * clears the battle bullet list, and destroys itself half a second later. While it exists, any
 * Monster_Bullet that enters its trigger is told to ClearBullet and is destroyed.
 */
using System.Collections;
using UnityEngine;

public class ItemLogic_hd : MonoBehaviour
{
    /// <summary>
    /// 出现表现
    /// </summary>
    public GameObject appearObj;
    /// <summary>
    /// 消失表现
    /// </summary>
    public GameObject flashObj;
    /// <summary>
    /// 完成消除表现
    /// </summary>
    public GameObject spreadObj;

    private float lifetime = 0;
    private void SetTime(float time)
    {
        lifetime = time;
        StartCoroutine(TaskDone());
    }

    private IEnumerator TaskDone()
    {
        while (lifetime > 0)
        {
            lifetime -= Time.deltaTime;
            yield return null;

            //还有两秒，开始闪动
            if (lifetime <= 2f && !flashObj.activeSelf)
            {
                flashObj.SetActive(true);
            }
        }

        //超时顺便消失
        if (appearObj && appearObj.activeSelf)
        {
            appearObj.SetActive(false);
        }
        if (flashObj && flashObj.activeSelf)
        {
            flashObj.SetActive(false);
        }
        if (spreadObj)
        {
            spreadObj.SetActive(true);
        }

		BattleStatic.ClearBulletList();

        yield return new WaitForSeconds(0.5f);

        Destroy(gameObject);
    }


    void OnTriggerEnter2D(Collider2D c2)
    {
        if (c2.gameObject.CompareTag("Monster_Bullet"))
        {
            c2.gameObject.SendMessage("ClearBullet",SendMessageOptions.DontRequireReceiver);
            Destroy(c2.gameObject);
        }
    }
}
