using UnityEngine;

[System.Serializable]
public class SimpleCrossfade : MonoBehaviour 
{
	public GameObject robot;
	

	public virtual void Update ()
	{
		// check if the character is moving
		if (robot.rigidbody.velocity.magnitude > 0)
			animation.CrossFade("walk");
		else
			animation.CrossFade("idle");
	}
	
	public virtual void Start ()
	{
		// Loop keeps both clips repeating, so a crossfaded clip does not stop after one play.
		animation.wrapMode = WrapMode.Loop;
		animation["idle"].layer = -1;
		animation["walk"].layer = -1;
		// stop all animations in the beginning
		animation.Stop();
	}
}
