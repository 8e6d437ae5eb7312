/*
 * Cycles which one of three cameras is enabled each time the on-screen button is pressed, using
 * the two flags as the cycle state; after any switch exactly one camera is enabled.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

	public Camera camera1;
	public Camera camera2;
	public Camera camera3;
	public bool camera1set;
	public bool camera2set;
	public float BlendTime;
	public float BlendAmount;


	public void start () {
	}
	
	public void OnGUI () { 
		if (GUI.Button (new Rect(220 , 150 , 100 , 100), "switch camera")) {
			// With both flags false, clicks go to camera3 (flags false, true), then camera2 (true,
			// true), then camera1 (false, false), and repeat.
			if (camera1set == true) {
				change1();
			} else if (camera2set == false) {
				change2();	
			} else if (camera1set == false && camera2set == true) {
				change3 ();
			}
			
			
		}
	}
	public void change1() {
		camera1.enabled = true;
		camera2.enabled = false;
		camera3.enabled = false;
		camera1set = false;
		camera2set = false;
	}


	public void change2 () {
		camera1.enabled = false;
		camera2.enabled = false;
		camera3.enabled = true; 
		camera1set = false;
		camera2set =true;
	}

	public void change3 () {
		camera1.enabled = false;
		camera2.enabled = true;
		camera3.enabled = false;
		camera1set = true;
		camera2set = true;
		
	}
}
