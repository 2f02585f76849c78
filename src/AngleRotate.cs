/*
 * Turns a transform about its local Y axis at rotateSpeed degrees per second, within a span of
 * rotateEulerAngle degrees, and counts the amount turned in sum. With angleLoop set, the turn
 * bounces between the two ends of the span. Otherwise it jumps back to the starting Y and repeats.
 */
using UnityEngine;

/// <summary>
/// 角度旋转
/// </summary>
public class AngleRotate : MonoBehaviour
{
	/// <summary>
	/// 旋转角度
	/// </summary>
	public float rotateEulerAngle;

	/// <summary>
	/// 角度循环
	/// </summary>
	public bool angleLoop;

	/// <summary>
	/// 旋转速度
	/// </summary>
	public float rotateSpeed;
	
	float startEulerAngleY;

	float sum;

	Transform tr;

	void Awake()
	{
		tr = transform;
	}

	void Start () 
	{
		startEulerAngleY = tr.localEulerAngles.y; 

		if (rotateSpeed < 0)
		{
			sum = rotateEulerAngle;
		}
		else
		{
			sum = 0;
		}
	}

	void Update () 
	{
		if (rotateSpeed == 0 || rotateEulerAngle == 0)
		{
			return;
		}

		if (angleLoop)
		{
			float y = rotateSpeed * Time.deltaTime;
			sum += y;
			tr.localEulerAngles = new Vector3(tr.localEulerAngles.x, tr.localEulerAngles.y + y, tr.localEulerAngles.z);
			
			if (sum < 0)
			{
				sum = 0;
				rotateSpeed = -rotateSpeed;
			}
			// Example: with a span of 90 and a speed of 30, a sum reaching 92 is clamped to 90 and
			// the speed flips to -30, so the following frames turn back.
			if (sum > rotateEulerAngle)
			{
				sum = rotateEulerAngle;
				rotateSpeed = -rotateSpeed;
			}
		}
		else
		{
			float y = rotateSpeed * Time.deltaTime;
			sum += y;
			tr.localEulerAngles = new Vector3(tr.localEulerAngles.x, tr.localEulerAngles.y + y, tr.localEulerAngles.z);
			
			if (sum < 0 || sum > rotateEulerAngle)
			{
				
				if (rotateSpeed < 0)
				{
					sum = rotateEulerAngle;
				}
				else
				{
					sum = 0;
				}
				tr.localEulerAngles = new Vector3(tr.localEulerAngles.x, startEulerAngleY, tr.localEulerAngles.z);
			}
		}
	}
}
