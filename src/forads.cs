/*
 * Advances through levels on truck collisions. Entering a trigger tagged TruckBody1 through
 * TruckBody6 sets a flag and loads the next level, and TruckBody7 loads the main menu. Each frame,
 * Update turns every set flag into a PlayerPrefs write that stores the next level's number under
 * the previous level's key.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class forads : MonoBehaviour {
	bool level2on = false;
	bool level3on = false;
	bool level4on = false;
	bool level5on = false;
	bool level6on = false;
	bool level7on = false;
	
	
	// Use this for initialization
	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}
	// Update is called once per frame
	void Update () {
		if (level2on == true)
		{
			if (Advertisement.isReady())
			{
				Advertisement.Show();
			}
			// Example: after TruckBody1, key level1 is written as 2. The ad above is tried only
			// for this flag.
			PlayerPrefs.SetInt ("level1", 2);
		}
		if (level3on == true)
		{
			PlayerPrefs.SetInt ("level2", 3);
		}
		if (level4on == true)
		{
			PlayerPrefs.SetInt ("level3", 4);
		}
		if (level5on == true)
		{
			PlayerPrefs.SetInt ("level4", 5);
		}
		if (level6on == true)
		{
			PlayerPrefs.SetInt ("level5", 6);
		}
		if (level7on == true)
		{
			PlayerPrefs.SetInt ("level6", 7);
		}
	}
	

	/// <summary>
	/// Each tag is tested separately, and the flags set here are read only in Update.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "TruckBody1")
		{
			level2on = true;
			Application.LoadLevel("Level2");
		}

		if (other.gameObject.tag == "TruckBody2")
		{
			level3on = true;
			Application.LoadLevel("Level3");
		}

		if (other.gameObject.tag == "TruckBody3")
		{
			level4on = true;
			Application.LoadLevel("Level4");
		}

		if (other.gameObject.tag == "TruckBody4")
		{
			level5on = true;
			Application.LoadLevel("Level5");
		}

		if (other.gameObject.tag == "TruckBody5")
		{
			level6on = true;
			Application.LoadLevel("Level6");
		}

		if (other.gameObject.tag == "TruckBody6")
		{
			level7on = true;
			Application.LoadLevel("Level7");
		}

		if (other.gameObject.tag == "TruckBody7")
		{
			// No flag is set on this path, so no PlayerPrefs entry follows it.
			Application.LoadLevel("LevelMainMenu");
		}
	}
}
