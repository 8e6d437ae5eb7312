/*
 * Declares an empty behaviour with no fields and no methods beyond its constructor.
 */
using System;

[Serializable]
public class bullethitsomething : UnityEngine.MonoBehaviour {
	public bullethitsomething() {}
}
