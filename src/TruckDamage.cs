/*
 * Tracks the truck's health. Each collision with an object tagged Enemy lowers it by 50, and at
 * zero or below the truck is destroyed, the explosion prefab spawns at WitchObjectToDestry and a
 * child particle emitter is stopped. Update writes the health into a text label every frame, and
 * OnGUI draws it as a scrollbar.
 */
using UnityEngine;

[System.Serializable]
public class TruckDamage : MonoBehaviour {
	
	public GUISkin healthSkin  ; 
	
	public int MaxHealth ;

	public int CurrentHealth ;

	public GameObject explosion ;
	public float timeOut;
	
	public GameObject WitchObjectToDestry;
	
	public GUIText truckHealthText;
	
	public TruckDamage () {
		MaxHealth = 100;
		CurrentHealth = 100;
		timeOut = 3.0f;
	}

	public virtual void start ()
	{
			
	}
	
	public virtual void Update ()
	{
		truckHealthText.text = "Health: " + CurrentHealth + "/10000";
	}
	
	public virtual void ApplyDamageToTruck (float damage)
	{
		// The float damage is subtracted and then truncated toward zero, so 100 - 50.7 gives 49.
		CurrentHealth = (int)(CurrentHealth - damage);
		
		if (CurrentHealth <= 0)
		{
			
			// Unity defers Destroy to the end of the frame, so the lines after it still run on a
			// live object.
			destroyy () ;
				
			ParticleEmitter emitter = GetComponentInChildren( typeof(ParticleEmitter)) as ParticleEmitter ;
			
			

			
			Instantiate(explosion ,  WitchObjectToDestry.transform.position , Quaternion.identity);
			
			if(emitter)
			{
				
				emitter.emit = false ;
			}
		}
	}
	
	public virtual void destroyy ()
	{

		Destroy(gameObject);

	}
	
	public virtual void OnCollisionEnter (Collision HitTruck)
	{
		if(HitTruck.gameObject.tag == "Enemy")
		{
			ApplyDamageToTruck(50);
		}
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin = healthSkin ;
		
		// Health out of 10000 fills the 0..100 bar: 9950 gives 99.5.
		GUI.HorizontalScrollbar(new Rect (	0		,   Screen.width / 32 , Screen.width / 4.21f ,  Screen.height / 26.666f ) , 0  , (CurrentHealth/100f ) , 0 , 100 );

		}
	
	public virtual void Main ()
	{
	
	}
}
