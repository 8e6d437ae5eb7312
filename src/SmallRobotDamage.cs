/*
 * Gives a small robot 100 health and subtracts 100 on each collision with a Missle-tagged object.
 * When health reaches zero, it destroys the robot and spawns an explosion.
 */
using UnityEngine;

[System.Serializable]
public class SmallRobotDamage : MonoBehaviour {
	
	public int MaxHealth ;

	public int CurrentHealth ;

	public GameObject explosion ;
	public float timeOut;
	
	public GameObject WitchObjectToDestry;

	public SmallRobotDamage () {
		MaxHealth = 100;
		CurrentHealth = 100;
		timeOut = 3.0f;
	}

	public virtual void start ()
	{
			
	}
	
	public virtual void Update ()
	{
			
	}
	
	public virtual void ApplyDamageForSmallRobot (float DamageeOfsmallRobot)
	{
		CurrentHealth = (int)(CurrentHealth - DamageeOfsmallRobot);
		
		// Only an exact zero triggers this; the default 100 health minus one 100-point hit gives
		// 0.
		if (CurrentHealth == 0)
		{
			ParticleEmitter emitter = GetComponentInChildren( typeof(ParticleEmitter)) as ParticleEmitter ;
			
			Destroy(gameObject);
			
			// The explosion appears at WitchObjectToDestry's position, while the object destroyed
			// is this component's own GameObject.
			Instantiate(explosion ,  WitchObjectToDestry.transform.position , Quaternion.identity);
			
			if(emitter)
			{
				
				emitter.emit = false ;
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision HItSmallRobot)
	{
		if(HItSmallRobot.gameObject.tag == "Missle")
		{
			ApplyDamageForSmallRobot(100);
		}
	}
	
	public virtual void Main ()
	{
	
	}
}
