/*
 * Loads the next level when a tagged truck body enters this trigger, and records progress in
 * PlayerPrefs. OnTriggerEnter sets a flag and loads a scene, and Update then writes the matching
 * key on every frame for as long as this component runs. TruckBody7 returns to the main menu and
 * sets no flag, so it records nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeLevel1 : UnityEngine.MonoBehaviour
{

    /// <summary>
    /// These flags are set only by OnTriggerEnter and are never cleared, so once one is set, Update
    /// rewrites its key on each later frame.
    /// </summary>
    private bool level2on;

    private bool level3on;

    private bool level4on;

    private bool level5on;

    private bool level6on;

    private bool level7on;

    public virtual void start()
    {
    }

    public virtual void Update()
    {
        // Each key holds the number of the level it unlocks. For example, TruckBody3 sets
        // level4on, which writes 4 under the key level3.
        if (this.level2on)
        {
            PlayerPrefs.SetInt("level1", 2);
        }
        if (this.level3on)
        {
            PlayerPrefs.SetInt("level2", 3);
        }
        if (this.level4on)
        {
            PlayerPrefs.SetInt("level3", 4);
        }
        if (this.level5on)
        {
            PlayerPrefs.SetInt("level4", 5);
        }
        if (this.level6on)
        {
            PlayerPrefs.SetInt("level5", 6);
        }
        if (this.level7on)
        {
            PlayerPrefs.SetInt("level6", 7);
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "TruckBody1")
        {
            this.level2on = true;
            UnityEngine.Application.LoadLevel("Level2");
        }
        if (other.gameObject.tag == "TruckBody2")
        {
            this.level3on = true;
            UnityEngine.Application.LoadLevel("Level3");
        }
        if (other.gameObject.tag == "TruckBody3")
        {
            this.level4on = true;
            UnityEngine.Application.LoadLevel("Level4");
        }
        if (other.gameObject.tag == "TruckBody4")
        {
            this.level5on = true;
            UnityEngine.Application.LoadLevel("Level5");
        }
        if (other.gameObject.tag == "TruckBody5")
        {
            this.level6on = true;
            UnityEngine.Application.LoadLevel("Level6");
        }
        if (other.gameObject.tag == "TruckBody6")
        {
            this.level7on = true;
            UnityEngine.Application.LoadLevel("Level7");
        }
        if (other.gameObject.tag == "TruckBody7")
        {
            UnityEngine.Application.LoadLevel("LevelMainMenu");
        }
    }
}
