using System;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.Rigidbody))]
public class Rocket : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject explosion;
	public float timeOut;
	public Rocket() {
		timeOut = 3f;
	}
	public virtual void Start() {
		// Destroys the rocket after timeOut seconds even if it never hits anything.
		Invoke("Kill", timeOut);
	}
	public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
		UnityEngine.ContactPoint contact = collision.contacts[0];
		// Points the explosion's up axis along the surface normal at the first contact.
		UnityEngine.Quaternion rot = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, contact.normal);
		UnityEngine.Object.Instantiate(explosion, contact.point, rot);
		Kill();
	}
	public virtual void Kill() {
		UnityEngine.Object.Destroy(gameObject);
	}
}
