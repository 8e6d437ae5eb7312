/*
 * Turns a GUITexture named Gazzz or Breakkk into an on-screen pedal that writes throttle into the
 * TruckBody's Carscript. It can also steer the truck by accelerometer tilt. Nothing runs unless
 * usingDevice is set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class changingvarialetest : MonoBehaviour 
{
	public Carscript scrypte  ;

	public float dir=0.0f;
	public bool usingDevice = false;
	public bool SteerViaAcc = false;
	public GameObject wheelkidon ;
	public GUITexture myGUITexture  ;
	public virtual void Start () 
	{
		
		scrypte = GameObject.Find("TruckBody").GetComponent<Carscript>();
		myGUITexture = gameObject.GetComponent("GUITexture" ) as GUITexture;

	}

	public virtual void Update () 
	{
		if (usingDevice)
		{
			scrypte.SterrinViaTouch = true ;

			if(gameObject.name == "Gazzz")	
				{myGUITexture.pixelInset = new Rect((Screen.width/1.14f) ,0 ,Screen.width/8.5f , Screen.width/4.4f );}

			if(gameObject.name == "Breakkk")	
			{myGUITexture.pixelInset = new Rect( (Screen.width/1.38f) ,0 , Screen.width/9 , Screen.width/9);}


			if( Input.touchCount>0)
			{
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch touch = Input.GetTouch(i);
					
					// && binds tighter than ||, so this matches a new or held touch on this
					// texture; moving touches are ignored.
					if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)
					|| touch.phase == TouchPhase.Stationary && guiTexture.HitTest(touch.position) )
						{
					
							if(gameObject.name == "Gazzz")	
							{	scrypte.gazinput=Mathf.Clamp(1,0,1);}
							if(gameObject.name == "Breakkk")	
							{				
							// Mathf.Clamp(1, 0, -1) yields -1, so Breakkk writes reverse throttle
							// while Gazzz writes 1.
							scrypte.gazinput=Mathf.Clamp(1,0,-1);
							}	
														
						}	

					// Any ended touch resets throttle, even one that never touched this pedal.
					if(touch.phase == TouchPhase.Ended )
					{
						if(gameObject.name == "Gazzz")	
							{scrypte.gazinput=0;}

						if(gameObject.name == "Breakkk")	
							{scrypte.gazinput=0;}			
					}
				}
			}
			if(SteerViaAcc)
			{
				scrypte.accelometerStearing =true ;
				dir = Input.acceleration.x;
				
				dir*= Time.deltaTime;	
				wheelkidon.active = false;
				// A tilt of 0.5 in a 0.02 s frame gives 0.5 × 0.02 × 65 = 0.65 steer input.
				scrypte.steerInput = dir*65;

			}
			
			if(!SteerViaAcc)
			{
				scrypte.accelometerStearing = false ;
				wheelkidon.active = true;
			}
	
		}
	}
	
	public virtual void Main ()
	{
	
	}
}
