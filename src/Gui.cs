/*
 * Each frame, writes this object's rigidbody speed in km/h and the front-left wheel's rpm into
 * on-screen text fields, when those fields are assigned.
 */
using System;

[Serializable]
public class Gui : UnityEngine.MonoBehaviour {
	public UnityEngine.WheelCollider FrontLeftWheel;
	public UnityEngine.WheelCollider FrontRightWheel;
	public UnityEngine.WheelCollider RearLeftWheel;
	public UnityEngine.WheelCollider RearRightWheel;
	public UnityEngine.GUIText speedkmp;
	public UnityEngine.GUIText FrontLeftLabel;
	public UnityEngine.GUIText FrontRightLabel;
	public UnityEngine.GUIText RearLeftLabel;
	public UnityEngine.GUIText RearRightLabel;
	public Gui() {}
	public virtual void Update() {
		// Converts m/s to km/h via *3600 / 1000. Example: 10 m/s gives 36.0, shown with one
		// decimal.
		float kmpH = rigidbody.velocity.magnitude * 3600 * 0.001f;
		if (speedkmp != null) speedkmp.text = kmpH.ToString("f1") + "\tkm/h" ;
		if (FrontLeftLabel != null) FrontLeftLabel.text = FrontLeftWheel.rpm.ToString("f1") + "\tFL rpm/h" ;
	}
}
