using UnityEngine;

[System.Serializable]
public class RocketForce : MonoBehaviour {
	
	public float speed;
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Moves speed units per second along local forward, whatever the frame rate.
		transform.Translate(0 ,0 , 1 * Time.deltaTime *speed);	
	}
	
	public virtual void Main ()
	{
	
	}
}
