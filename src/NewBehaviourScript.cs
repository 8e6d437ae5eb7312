/*
 * Shows two buttons that load the terrain-1 scene and set SteerViaAcc on a changingvarialetest
 * component found on the Breakkk object: the wheel button sets it to false and Tilt sets it to
 * true.
 */
using System;
using UnityEngine;

[Serializable]
public class NewBehaviourScript : UnityEngine.MonoBehaviour
{
    public void update()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
        // script is assigned only here, and OnGUI writes through it.
        this.script = (changingvarialetest)UnityEngine.GameObject.Find("Breakkk").GetComponent(typeof(changingvarialetest));
    }
    
    public changingvarialetest script;
    
    public void OnGUI()
    {
        // The button rect scales with screen width: on a screen 1280 wide it sits at x 512 and y
        // about 291, with size 160 by 80.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.5f, UnityEngine.Screen.width / 4.4f, UnityEngine.Screen.width / 8, UnityEngine.Screen.width / 16), "Sterring Wheel"))
        {
            UnityEngine.Application.LoadLevel("terrain-1");
            if (UnityEngine.Application.isLoadingLevel)
            {
                this.script.SteerViaAcc = false;
            }
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(10f, 70f, 50f, 30f), "Tilt"))
        {
            UnityEngine.Application.LoadLevel("terrain-1");
            this.script.SteerViaAcc = true;
        }
    }
}
