/*
 * Keeps a GUITexture pinned to the screen's right edge and loads the LevelLoad scene when any
 * touch begins.
 */
using System;
using Boo.Lang;

using UnityEngine;

[System.Serializable]
public class manmenugui : MonoBehaviour
{
	public GUITexture myGUITexture;
	public virtual void Start ()
	{
		myGUITexture = this.gameObject.GetComponent("GUITexture") as GUITexture;
	}
	public virtual void Update ()
	{
		// Recomputed every frame to follow screen size; at width 1140 the inset starts at x 1000.
		myGUITexture.pixelInset=new Rect (Screen.width/1.14f, 0, Screen.width/8.5f, Screen.width/4.4f);
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					Application.LoadLevel("LevelLoad");

				}   
			}
		}
	}
	public virtual void Main()
	{
	}
}
