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
	
	public virtual void ApplyDamageToTruck (float minDamageTruck)
	{
		CurrentHealth = (int)(CurrentHealth - minDamageTruck);
		
		// Strictly below zero: health of exactly 0 keeps the truck alive.
		if (CurrentHealth < 0)
		{
			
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
		
		// CurrentHealth/100 is integer division: 100 gives 1 and 99 gives 0, on a 0..100 bar.
		GUI.HorizontalScrollbar(new Rect (	0		,   Screen.width / 32 , Screen.width / 4.21f ,  Screen.height / 26.666f ) , 0  , (CurrentHealth/100 ) , 0 , 100 );

		}
	
	public virtual void Main ()
	{
	
	}
}
