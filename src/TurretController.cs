/*
 * Aims and fires a turret at one target that enters its trigger collider under the name TruckBody.
 * Update turns the turret ball toward the target, then fires once the reload time has passed. Each
 * shot sets the next fire time, pauses turning for firePauseTime, and rerolls a random offset that
 * is added to the aim vector.
 */
using UnityEngine;
using System;

public class TurretController : MonoBehaviour {

	public GameObject myProjectile;
	public float reloadTime = 1f;
	public float turnSpeed = 1f;
	public float firePauseTime = 0.25f;
	public GameObject muzzleEffect;
	public float errorAmount = 0.001f;

	public Transform myTarget;
	public Transform[] muzzlePostion;
	public Transform turretBall;
	public float errorAim;

	private float nextFireTime;
	private float nextMoveTime;
	private Quaternion desiredRotation;

	private float aimError;

	// Update is called once per frame
	public void Update () {
		if (myTarget) {

			if (Time.time >= nextMoveTime) {
				CalculateAimPosition (myTarget.position);
				// Lerp by Time.deltaTime * turnSpeed covers a fraction of the remaining angle each
				// frame, so the turn slows as it nears the aim.
				turretBall.rotation = Quaternion.Lerp (turretBall.rotation, desiredRotation , Time.deltaTime * turnSpeed);
			}

			if (Time.time >= nextFireTime)
				FireProjectile ();
		}

	}

	public void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.name == "TruckBody") {
			myTarget = other.gameObject.transform;
		}

	}

	public void OnTriggerExit (Collider other){
		// The target is cleared only when the object leaving is the current target.
		if(other.gameObject.transform == myTarget)
		myTarget = null;
	}

	public void CalcutlateAimError(){
		errorAim = UnityEngine.Random.Range (-errorAmount, errorAmount);
	}

	public void CalculateAimPosition(Vector3 targetPos){
		Vector3 vectorToTarget = new Vector3 (targetPos.x - transform.position.x + errorAim , targetPos.y - transform.position.y + errorAim, targetPos.z + errorAim - transform.position.z);
		desiredRotation = Quaternion.LookRotation (vectorToTarget);
			

	}



	public void FireProjectile(){

		nextFireTime = Time.time + reloadTime;
		nextMoveTime = Time.time + firePauseTime;

		CalcutlateAimError ();

		foreach (Transform muzzle in muzzlePostion){
			Instantiate (myProjectile, muzzle.position, muzzle.rotation);

		}

	}
}
