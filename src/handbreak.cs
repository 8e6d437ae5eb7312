/*
 * Draws an on-screen toggle button that applies or releases a fixed brake torque on the two rear
 * wheel colliders. The braked flag both tracks the brake state and picks which of the two skins
 * the button is drawn with.
 */
using UnityEngine;

[System.Serializable]
public class handbreak : MonoBehaviour {
	
	public GUISkin SkinOfBreak  ; 
	public GUISkin SkinOfBreakOff ;
	
	public bool braked;
	
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;

	public float brakePower;
	
	public handbreak () {
		brakePower = 1000.0f;
	}

	public virtual void start ()
	{
	}
	
	public virtual void OnGUI ()
	{	

		       
        
		if (braked)
	
			GUI.skin = SkinOfBreak ;
	
		if(!braked)
	
			GUI.skin = SkinOfBreakOff ;
	
		
	
		
	
		// Fixed pixel rect; the if/else below is this button's whole body.
		if(GUI.Button( new Rect (680,260 , 50 , 50),""))	
		
		if(braked)
		{
	
			// Setting GUI.skin here only affects controls drawn later in this OnGUI call, and the
			// next call sets it again from braked.
			GUI.skin = SkinOfBreakOff;
		
			breakOff();
		}
	
		else if (!braked)
	 
		{
		
			GUI.skin =	SkinOfBreak ;
		
			breakOn();
		}
	     
	}
	
	public virtual void breakOn ()
	{
		// Only the rear wheels get torque; the front colliders stay untouched.
		RearLeftWheel.brakeTorque = brakePower;
		RearRightWheel.brakeTorque = brakePower;

		braked =true ;
	}
	    
	public virtual void breakOff()
	{
		RearLeftWheel.brakeTorque = 0;
		RearRightWheel.brakeTorque = 0;
	
		
		
		braked =false;
	}
	
	public virtual void Main ()
	{
	
	}
}
