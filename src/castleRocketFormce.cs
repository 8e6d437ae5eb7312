/*
 * Declares a behaviour whose only method, update, has an empty body.
 */
using System;

[Serializable]
public class castleRocketFormce : UnityEngine.MonoBehaviour {
	public castleRocketFormce() {}
	public virtual void update() {
	}
}
