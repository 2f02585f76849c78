/*
 * Moves myT toward the target taken from t at Start, at a speed of distance divided by followSpeed
 * with a floor of 10, and each frame turns this object to face myT.
 */
using UnityEngine;

public class FollowRotate : MonoBehaviour {
	
	public Transform myT;
	
	private Transform target;
	
	private Transform tr;
	
	public float followSpeed;
	
	public Transform t;
	
	private float frameSpeed;

	// Use this for initialization
	void Start () {
		tr = transform;
		
		OnStart(t);
		
	}

    void OnStart(Transform t)
    {
        target = t;
    }
	
	// Update is called once per frame
	void Update () {
		myT.LookAt(target);

		Debuger.Log(Vector3.Distance(myT.position,target.position));

		Debuger.Log(followSpeed);
		
		
		frameSpeed = Vector3.Distance(myT.position,target.position) /followSpeed;
		
		// For example, a distance of 40 with followSpeed 8 gives 5, which is raised to 10.
		if(frameSpeed < 10) frameSpeed = 10;
		
		myT.position += myT.forward * frameSpeed * Time.deltaTime;
		
		tr.LookAt(myT,Vector3.back);
		
		
		
	}
}
