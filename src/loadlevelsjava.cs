/*
 * Draws a level-select menu with Unity's immediate-mode GUI, where clicking a button loads the
 * scene of that name. Level1 is always offered; each later button appears only once a saved
 * PlayerPrefs value marks the previous level as passed.
 */
using System;
using Boo.Lang;

using UnityEngine;

[System.Serializable]
public class loadlevelsjava : MonoBehaviour
{
	public virtual void OnGUI ()
	{
		if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 24 , Screen.width / 8, Screen.width / 16), "Level1"))
		{
			Application.LoadLevel("Level1");
		}
		// The default equals the key's own number, so with nothing saved the test fails and Level2
		// stays hidden until something stores 2 under level1.
		if (PlayerPrefs.GetInt("level1", 1) == 2)
		{
			// At width 1200, x is 480 and Level2's top is 1200/24 + 1200/14 = 50 + 85 (integer
			// division), size 150 by 75.
			if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 24 + Screen.width / 14 , Screen.width / 8, Screen.width / 16), "Level2"))
			{
				Application.LoadLevel("Level2");
			}
		}
		if (PlayerPrefs.GetInt("level2", 2) == 3)
		{
			if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 24 + Screen.width / 7 , Screen.width / 8, Screen.width / 16), "Level3"))
			{
				Application.LoadLevel("Level3");
			}
		}
		if (PlayerPrefs.GetInt("level3", 3) == 4)
		{
			if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 24 + Screen.width / 4.5f , Screen.width / 8, Screen.width / 16), "Level4"))
			{
				Application.LoadLevel("Level4");
			}
		}
		if (PlayerPrefs.GetInt("level4", 4) == 5)
		{
			if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 24 + Screen.width / 3.3f , Screen.width / 8, Screen.width / 16), "Level5"))
			{
				Application.LoadLevel("Level5");
			}
		}
		if (PlayerPrefs.GetInt("level5", 5) == 6)
		{
			if (GUI.Button(new Rect(Screen.width / 2.5f , Screen.width / 24 + Screen.width / 2.5f , Screen.width / 8, Screen.width / 16), "Level6"))
			{
				Application.LoadLevel("Level6");
			}
		}
		if (PlayerPrefs.GetInt("level6", 6) == 7)
		{
			// Fixed pixel position, unlike the width-scaled rows above.
			if (GUI.Button(new Rect(450 , 350 , Screen.width / 8, Screen.width / 16), "Level7"))
			{
				Application.LoadLevel("Level7");
			}
		}
	}
	public virtual void Main()
	{
	}
}
