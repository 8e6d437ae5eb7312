/*
 * On start, finds the object named Breakkk, takes its changingvarialetest component and sets that
 * component's usingDevice flag to true.
 */
using System;
using Boo.Lang;

using UnityEngine;

[System.Serializable]
public class option_in_terrain1 : MonoBehaviour
{
	public changingvarialetest script;
	public bool checkusingdevice;
	public virtual void Start ()
	{
		script = (changingvarialetest)(GameObject.Find ("Breakkk").GetComponent (typeof(changingvarialetest)));
		script.usingDevice = true;
	}
	public virtual void Main()
	{
	}
}
