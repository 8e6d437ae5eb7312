/*
 * Draws a main menu of two width-scaled GUI buttons: StartGame loads the LevelLoad scene and Exit
 * calls Application.Quit.
 */
using System;
using Boo.Lang;

using UnityEngine;

[System.Serializable]
public class manimenujava : MonoBehaviour
{
	public virtual void OnGUI ()
	{
		if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 4.4f , Screen.width / 8, Screen.width / 16), "StartGame"))
		{
			Application.LoadLevel("LevelLoad");
		}
		if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 3.33f , Screen.width / 8, Screen.width / 16), "Exit"))
		{
			Application.Quit();
		}
	}
	public virtual void Main()
	{
	}
}
