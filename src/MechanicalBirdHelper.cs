/*
 * Flies a bird at the player. Once LookAtPlayer is invoked from outside, Aim turns the first child
 * toward the player for time seconds, then sets doing. From then on, Update moves the object along
 * the child's negative up axis at moveSpeed. Start must have cached the player and child first.
 */
using UnityEngine;
using System.Collections;


//机械鸟运动
public class MechanicalBirdHelper : MonoBehaviour
{
    private Transform player;
    private Transform rt;
    private Vector3 viewDir;
    public float moveSpeed = 10f;
    [HideInInspector]
    public bool doing;
    /// <summary>
    /// 多少秒之后开始跟
    /// </summary>
    [Tooltip("多少秒之后开始跟")]
    public float time = 1f;
    /// <summary>
    /// 平滑度
    /// </summary>
    [Tooltip("平滑度")]
    public float damping = 5f;
    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        rt = transform.GetChild(0);
    }

	private void LookAtPlayer()
	{
		StartCoroutine(Aim());
	}
	
    IEnumerator Aim () 
    {
		while(time > 0)
		{
            time -= Time.deltaTime;
            // Uses LookRotation with forward as up, then keeps only the z euler angle, so the turn
            // stays in the 2D plane.
            Quaternion rotation = Quaternion.LookRotation(player.position - rt.position, Vector3.forward);
            rt.rotation = Quaternion.Slerp(rt.rotation, rotation, Time.deltaTime * damping);
            rt.eulerAngles = Vector3.forward * rt.eulerAngles.z;
            yield return null;
		}
		doing = true;
    }
    
    void Update ()
    {
	    if(doing)
	    {
            transform.position -= rt.up * moveSpeed * Time.deltaTime;
	    }
    }
}
