/*
 * Holds the health of a soldier or zombie. A collision with an object tagged Missle subtracts
 * MaxHealth. When Update sees health at zero or below, it plays the die clip on solder1 and starts
 * a coroutine that destroys the object three seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieOrSolderDamage : MonoBehaviour {
	
	public int MaxHealth ;

	public int CurrentHealth ;

	public float timeOut;
	
	public GameObject solder1 ;



	public ZombieOrSolderDamage () {
		MaxHealth = 100;
		CurrentHealth = 100;
		timeOut = 3.0f;
	}

	public virtual void start ()
	{	
				
	}
	
	public virtual void Update ()
	{
 		
 		// One missile takes 100 to 0, which triggers this.
 		if (CurrentHealth <= 0)
 		{
			solder1.animation.Play("die" , PlayMode.StopAll) ;
			
			// Update keeps running while the coroutine waits, so this starts again every frame
			// until the object is destroyed.
			StartCoroutine(destroyy());
		}
	}
	
	public virtual void ApplyDamageForSolderOrZombie (float DamageeOfSolderOrZombie)
	{
		CurrentHealth = (int)(CurrentHealth - DamageeOfSolderOrZombie);
	}
	
	

	public virtual IEnumerator destroyy () 
	{
		// The 3 second wait lets the die animation play before removal.
		yield return new WaitForSeconds (3);
	

		Destroy(gameObject);
	}
	
	public virtual void OnCollisionEnter (Collision HitZombieOrHuman)
	{
		if(HitZombieOrHuman.gameObject.tag == "Missle")
 		{
 			ApplyDamageForSolderOrZombie(MaxHealth);
 		}
	}
	
	public virtual void Main ()
	{
	
	}
}
