/*
 * Moves the object every frame at moveSpeed units per second along a direction chosen by
 * StartMove.
 */
using UnityEngine;

public class SimpleMove : MonoBehaviour
{
	
	public float moveSpeed = 10f;


	private Vector3 direction = Vector3.forward;
	
	bool moving = false;
	
	// Update is called once per frame
	void Update () 
	{
		// The forward, up and right constants choose the object's own axis and move against it.
		// Example: Vector3.forward moves along -transform.forward. Any other vector is added to
		// localPosition as given.
		if(direction == Vector3.forward)
		{
			transform.localPosition -= transform.forward * moveSpeed * Time.deltaTime;
		}
		else if(direction == Vector3.up)
		{
			transform.localPosition -= transform.up * moveSpeed * Time.deltaTime;
		}
		else if(direction == Vector3.right)
		{
			transform.localPosition -= transform.right * moveSpeed * Time.deltaTime;
		}
		else
		{
			transform.localPosition += direction * moveSpeed * Time.deltaTime;
		}
      
	}
	public void StartMove( Vector3 direction)
	{
		this.direction = direction;
	}

	public void StartMove(float speed, Vector3 direction)
    {
		moveSpeed = speed;
		this.direction = direction;
	}
}
