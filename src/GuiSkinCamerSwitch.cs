/*
 * Draws one skinned button in the top-right corner that cycles through three cameras. Two bool
 * flags hold which step comes next.
 */
using UnityEngine;

[System.Serializable]
public class GuiSkinCamerSwitch : MonoBehaviour {

	public GUISkin SkinOfCamera ; 
	
	public Camera camera1 ;
	public Camera camera2 ;
	public Camera camera3 ;
	
	public bool camera1set;
	public bool camera2set;
	
	public float a;
	public float b;
	
	public virtual void start ()
	{
	}
	
	public virtual void OnGUI ()
	{	
		GUI.skin = SkinOfCamera  ;
		
		// With both flags starting false, presses enable camera3 (flags false,true), then camera2
		// (true,true), then camera1 (false,false), and then the cycle repeats.
		if(GUI.Button(new Rect(Screen.width-100 , 0 , Screen.width /14 ,Screen.width/14  ), "" ))
		{
			if( camera1set ==true )
			{
				change1();
			}

			else if(camera2set ==false)
			{
				change2();
			}
					
			else if(camera1set ==false && camera2set ==true)
			{
				change3();
			}
		}			
	}
	
	/// <summary>
	/// Each change method enables exactly one camera and sets the flags that select the next step.
	/// </summary>
	public virtual void change1 ()
	{
		camera1.enabled = true;
		camera2.enabled = false ;
		camera3.enabled = false ;
	
		camera1set = false;
		camera2set = false ;
	}
	
	public virtual void change2 ()
	{
		camera1.enabled =false ;
		camera2.enabled = false ;
		camera3.enabled = true ;
		
		camera1set = false ;
		camera2set = true ;
	}
	
	public virtual void change3 ()
	{
		camera1.enabled = false ;
		camera2.enabled = true ;
		camera3.enabled = false ;
		
		camera1set = true ;
		camera2set = true ;
	}
	
	public virtual void Main ()
	{
	
	}
}
