/*
 * Fires a rocket prefab from a skinned on-screen button, at most once per reloadTime seconds.
 */
using UnityEngine;

[System.Serializable]
public class e : MonoBehaviour {

	public GUISkin mySkin ;
	public GameObject lunchposition ;
	public GameObject luncherRotation ;
	private float lastShot;
	public Transform rocketprefabe ;
	public float reloadTime;

	public e () {
		// Starting at -10 lets the first press fire at once, since Time.time is never below zero.
		lastShot = -10.0f;
		reloadTime = 0.2f;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		
		if(GUI.Button(new Rect (Screen.width/1.457f,Screen.height/1.74f,Screen.width/9,Screen.width/9) , "" ))
		{
			if ( Time.time > reloadTime+ lastShot){
			
			Instantiate (rocketprefabe  , lunchposition.transform.position , luncherRotation.transform.rotation ) ;
			lastShot = Time.time;}
		}
	}
	
	public virtual void Main ()
	{
	
	}
}
