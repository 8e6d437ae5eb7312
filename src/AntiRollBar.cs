/*
 * Applies an anti-roll force each physics step to the rigidbody on this object, at the positions
 * of a left and right wheel collider pair. The force is proportional to the difference in how far
 * the two suspensions are extended.
 */
using System;

[Serializable]
public class AntiRollBar : UnityEngine.MonoBehaviour {
	public UnityEngine.WheelCollider WheelL;
	public UnityEngine.WheelCollider WheelR;
	public float AntiRoll = 5000;
	public AntiRollBar() {}
	public virtual void FixedUpdate() {
		UnityEngine.WheelHit hit;
		// Travel is 1 when a wheel is off the ground, which counts as full extension.
		float travelL = 1;
		float travelR = 1;
		bool groundedL = WheelL.GetGroundHit(out hit);
		// The contact point's depth below the wheel center, minus the radius, divided by the
		// suspension distance. 0 means fully compressed and 1 means fully extended.
		if (groundedL) travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius)/WheelL.suspensionDistance;
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR) travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius)/WheelR.suspensionDistance;
		// Example: travelL 0.2 and travelR 0.6 give (0.2 - 0.6) * 5000 = -2000. That pushes the
		// left wheel along +up and the right wheel along -up, each with magnitude 2000.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		// Force is applied only at grounded wheels, so an airborne wheel gets none.
		if (groundedL) rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,WheelL.transform.position);
		if (groundedR) rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,WheelR.transform.position);
	}
}
