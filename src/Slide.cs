/*
 * Declares a behaviour whose Update method has an empty body.
 */
using System;

[Serializable]
public class Slide : UnityEngine.MonoBehaviour {
	public Slide() {}
	public virtual void Update() {
	}
}
