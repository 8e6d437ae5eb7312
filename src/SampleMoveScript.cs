/*
 * Each frame turns the object from horizontal input and drives it forward through its
 * CharacterController from vertical input, then reports speed and lean to sibling components via
 * SendMessage.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class SampleMoveScript : MonoBehaviour
{
	public float speed;
	public float rotatationSpeed;
	float curSpeed;
	    
        public SampleMoveScript()
        {
                speed = 3.0f;
                rotatationSpeed = 200.0f;
        }

	public virtual void  Update ()
	{
		float rotation = Input.GetAxis ("Horizontal") * rotatationSpeed;
		// Full horizontal input of 1 times 200 turns 200 degrees per second.
		transform.Rotate (0, rotation * Time.deltaTime, 0);
		
		float curSpeed = Input.GetAxis ("Vertical") * speed;
		if (Input.GetKey ("left shift")) {
			curSpeed *= 5;
		}
		
		var character = (CharacterController)GetComponent (typeof(CharacterController));
		var direction = transform.TransformDirection (Vector3.forward);
		// SimpleMove takes units per second and applies gravity, so no deltaTime.
		character.SimpleMove (direction * curSpeed);
		
		SendMessage ("SetCurrentSpeed", curSpeed, SendMessageOptions.DontRequireReceiver);
		SendMessage ("SetCurrentLean", Input.GetAxis ("Horizontal"), SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main ()
	{
	}

}
