/*
 * Missile collisions subtract MaxHealth from health. Once health is negative, Update plays the
 * standup clip on solder1 in reverse and destroys zombietodesrtoy three seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieDamage1 : MonoBehaviour {
	
	public int MaxHealth ;

	public int CurrentHealth ;

	public float timeOut;
	
	public GameObject solder1 ;
	
	public GameObject zombietodesrtoy ;



	public ZombieDamage1 () {
		MaxHealth = 200;
		CurrentHealth = 100;
		timeOut = 3.0f;
	}

	public virtual void start ()
	{	
		animation["standup"].speed = -1;	
	}
	
	public virtual void Update ()
	{
 		
		// Speed -1 makes the standup clip run backwards whenever it plays.
		animation["standup"].speed = -1;
 		
 		// Exactly zero does not trigger this; with the defaults, one hit gives 100 - 200 = -100.
 		if (CurrentHealth < 0)
 		{
			solder1.animation.Play("standup" , PlayMode.StopAll) ;
			
			StartCoroutine(destroyy());
		}
	}
	
	public virtual void ApplyDamageForSolderOrZombie (float DamageeOfSolderOrZombie)
	{
		CurrentHealth = (int)(CurrentHealth - DamageeOfSolderOrZombie);
	}
	
	

	public virtual IEnumerator destroyy () 
	{
		yield return new WaitForSeconds (3);
	

		Destroy(zombietodesrtoy);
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
