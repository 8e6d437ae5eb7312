/*
 * Rocket that explodes where it first collides, or expires after timeOut seconds. It detaches its
 * child effects before destroying the rocket object.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (Rigidbody))]
public class Rocket : MonoBehaviour {

	public GameObject explosion ;
	public float timeOut;
	public GameObject rockettodestroy;

	public Rocket () {
		timeOut = 3.0f;
	}

	public virtual void Start ()
	{			
		Invoke ("Kill" , timeOut);
	}
	
	public virtual void update ()
	{
		transform.Translate (0, 0, 20);
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		// Turns the explosion so its up axis points along the surface normal at the first contact.
		Quaternion rotation = Quaternion.FromToRotation (Vector3.up , contact.normal);
		Instantiate (explosion , contact.point , rotation);
		Kill ();
	}
	
	public virtual void Kill ()
	{
		ParticleEmitter emitter = GetComponentInChildren( typeof(ParticleEmitter)) as ParticleEmitter ;
		
		if(emitter)
		{				
			emitter.emit = false ;
		}
		
		// Detaching first lets the child particles outlive the destroyed rocket.
		transform.DetachChildren ();
		Destroy (rockettodestroy);
	}
	
	public virtual void Main ()
	{
	
	}
}
