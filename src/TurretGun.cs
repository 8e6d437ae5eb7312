/*
 * Declares a behaviour holding firing, reload and rotation settings as fields. It has no methods
 * beyond its constructor.
 */
using System;

[Serializable]
public class TurretGun : UnityEngine.MonoBehaviour {
	private float lastShot = -1f;
	public UnityEngine.Transform bulletprefabe;
	public float reloadTime = 0.1f;
	public UnityEngine.Transform miniholserotaion;
	public float speedrotaion = 10;
	public float rotateSpeed = 10;
	public float valToBeLerped;
	public float maxrotat = 7;
	public float speed;
	private float nextFireTime = 0;
	public TurretGun() {}
}
