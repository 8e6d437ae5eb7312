/*
 * Sets a text element to a fixed string whenever any touch begins, if the element is assigned.
 */
using System;

[Serializable]
public class TouchHintDisplay : UnityEngine.MonoBehaviour {
	public UnityEngine.GUIText jalvazo;
	public TouchHintDisplay() {}
	public virtual void Update() {
		foreach(UnityEngine.Touch finger in UnityEngine.Input.touches) if(finger.phase == UnityEngine.TouchPhase.Began) if(jalvazo != null) jalvazo.text = "sd" ;
	}
}
