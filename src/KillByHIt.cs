using System;

[Serializable]
public class KillByHIt : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject car;
	public bool hit;
	public float hitbefor = 0.1f;
	public float hitafter = -10;
	public KillByHIt() {}
	public virtual void Update() {
		// While hit is set, a fixed push is added on every frame, for hitbefor seconds after the hit.
		if (hit) rigidbody.AddForce(10f,10f,0f);
		if (UnityEngine.Time.time >= hitbefor + hitafter) hit = false;
	}
	public virtual void OnCollisionEnter(UnityEngine.Collision HitHuman) {
		float x = HitHuman.relativeVelocity.x;
		float y = HitHuman.relativeVelocity.y;
		// Only a collision with the assigned car pushes this body, scaled by 100 from the impact's
		// relative velocity.
		if (HitHuman.collider.gameObject == car) {
			rigidbody.AddRelativeForce(x*100,y*100,0f);
			UnityEngine.Debug.Log(x);
			hit = true;
			hitafter = UnityEngine.Time.time;
		}
	}
}
