/*
 * Moves the object along its local x axis by device tilt, at most speed units per second.
 */
using UnityEngine;
[System.Serializable]

public class accelometere : MonoBehaviour 
{
	public float speed;
	
	public accelometere () {
		speed = 10.0f;
	}

	public virtual void Update ()
	{
		Vector3 dir = Vector3.zero;
		dir.x = Input.acceleration.x ;
		Debug.Log(dir.x);
		if (dir.sqrMagnitude > 1)
			dir.Normalize ();
		dir *= Time.deltaTime;
		transform.Translate (dir * speed);
	}
	
	public virtual void Main ()
	{
	
	}
}
