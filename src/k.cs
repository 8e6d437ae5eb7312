/*
 * Explosion that runs once when spawned. It damages colliders within a sphere, with damage falling
 * off by distance, pushes their rigidbodies, flashes its particle emitter, then removes itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class k : MonoBehaviour {

	public float explosionRadius;
	public float explosionPower;
	public float explosionDamage;
	public float explosionTimeout;
	
	public k () {
		explosionRadius = 5.0f;
		explosionPower = 100.0f;
		explosionDamage = 100.0f;
		explosionTimeout = 2.0f;
	}

	public virtual IEnumerator Start ()
	{
		Vector3 explosionPosition = transform.position ;
		Collider[] colliders = Physics.OverlapSphere (explosionPosition, explosionRadius);
		foreach ( Collider hit in colliders)
		{
			Vector3 closestPoint = hit.ClosestPointOnBounds ( explosionPosition);
			float distance = Vector3.Distance ( closestPoint, explosionPosition);
			
			// Damage falls linearly to zero at the radius: a point 2 units away with radius 5 gets
			// (1 - 0.4) × 100 = 60.
			float hitPoints = 1.0f - Mathf.Clamp01 (distance / explosionRadius);
			hitPoints *= explosionDamage;
			hit.SendMessageUpwards ("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
		}
		
		colliders = Physics.OverlapSphere (explosionPosition , explosionRadius);
		foreach (Collider hit in colliders)
		{
			if (hit.rigidbody)
			hit.rigidbody.AddExplosionForce (explosionPower , explosionPosition , explosionRadius ,3.0f );
		}
		

		if (particleEmitter)
		{
			particleEmitter.emit = true ;
			yield return new WaitForSeconds (0.5f);
			particleEmitter.emit = false;
		}
		// The destroy timer starts after the half-second burst, so with an emitter, removal comes
		// about 2.5 s after Start.
		Destroy ( gameObject ,explosionTimeout);
	}
	
	public virtual void Main ()
	{
	
	}
}
