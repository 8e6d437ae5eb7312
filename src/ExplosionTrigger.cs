/*
 * Runs once as a coroutine when the object starts. It pushes and damages every rigidbody within
 * explosionRadius, optionally emits particles for half a second, and then schedules the object's
 * own destruction.
 */
using System;

[Serializable]
public class ExplosionTrigger : UnityEngine.MonoBehaviour {
	public float explosionRadius;
	public float explosionPower;
	public float explosionDamage;
	public float explosionTime;
	public ExplosionTrigger() {
		explosionRadius = 5f;
		explosionPower = 10f;
		explosionDamage = 100f;
		explosionTime = 1f;
	}
	public virtual System.Collections.IEnumerator Start() {
		UnityEngine.Vector3 explosionPosition = transform.position;
		UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(explosionPosition, explosionRadius);
		foreach(UnityEngine.Collider hit in colliders) {
			if (!hit) {
				continue;
			}
			if (hit.rigidbody) {
				// The final argument adds an upward lift modifier of 3 to the explosion force.
				hit.rigidbody.AddExplosionForce(explosionPower, explosionPosition, explosionRadius, 3f);
				UnityEngine.Vector3 closestPoint = hit.rigidbody.ClosestPointOnBounds(explosionPosition);
				float distance = UnityEngine.Vector3.Distance(closestPoint, explosionPosition);
				// Damage falls off linearly from the rigidbody's closest bounds point. Example:
				// radius 5, distance 2 gives (1 - 0.4) * 100 = 60. Any distance at or beyond the
				// radius gives 0.
				float hitPoints = (1f - UnityEngine.Mathf.Clamp01((distance / explosionRadius)));
				hitPoints *= explosionDamage;
				// The ApplyDamage message goes up the hierarchy. DontRequireReceiver means objects
				// without a handler are skipped without error.
				hit.rigidbody.SendMessageUpwards("ApplyDamage", hitPoints, UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
		}
		if (particleEmitter) {
			particleEmitter.emit = true;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			particleEmitter.emit = false;
		}
		// The destroy delay counts from this line, so with an emitter present it starts after the
		// 0.5 second wait.
		UnityEngine.Object.Destroy(gameObject, explosionTime);
	}
}
