using System;
using Boo.Lang;

using UnityEngine;

[System.Serializable]
public class manimenujava : MonoBehaviour
{
	public virtual void OnGUI ()
	{
		// Positions use only Screen.width, so height changes do not move the buttons.
		if (GUI.Button(new Rect(((float) (Screen.width / 2.5f)) , ((float) (Screen.width / 4.4f)) , ((float) (Screen.width / 8)), ((float) (Screen.width / 16))), "StartGame"))
		{
			// Opens the level picker scene.
			Application.LoadLevel("LevelLoad");
		}
		if (GUI.Button(new Rect(((float) (Screen.width / 2.5f)) , ((float) (Screen.width / 3.33f)) , ((float) (Screen.width / 8)), ((float) (Screen.width / 16))), "Exit"))
		{
			Application.Quit();
		}
	}
	public virtual void Main()
	{
	}
}
