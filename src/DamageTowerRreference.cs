/*
 * Tracks a tower's health and, once it drops to zero or below, destroys the target object and
 * spawns an explosion at its position. Collisions with objects tagged Missle are the only damage
 * source here.
 */
using UnityEngine;

[System.Serializable]
public class DamageTowerRreference : MonoBehaviour {

	public int CurrentHealth ;


	public GameObject explosion ;
	
	public GameObject WitchObjectToDestry;
	
	public DamageTowerRreference () {
		CurrentHealth = 3000;
	}

	public virtual void start ()
	{
			
	}
	
	public virtual void Update ()
	{
			
	}
	
	public virtual void ApplyDamagee (float DamageeOfTower)
	{
		// With the default 3000 health and 1000 per missile, the third hit destroys the tower.
		CurrentHealth = (int)(CurrentHealth - DamageeOfTower);
		if (CurrentHealth <= 0)
		{
			
			ParticleEmitter emitter = GetComponentInChildren( typeof(ParticleEmitter)) as ParticleEmitter ;
			
			Destroy(WitchObjectToDestry);
			
			Instantiate(explosion ,  WitchObjectToDestry.transform.position , Quaternion.identity);
			
			if(emitter)
			{
				
				emitter.emit = false ;
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision HitTower)
	{
		if(HitTower.gameObject.tag == "Missle")
		{
			ApplyDamagee(1000);
		}
	}
	
	public virtual void Main ()
	{
	
	}
}
