/*
 * Drives a truck rigidbody from either touch-supplied values (gazinput, steerInput,
 * SteeringWheelAngle) or the Input axes. Each frame it adapts the steering limit to speed and
 * clamps horizontal velocity. It then derives engine RPM from the front wheels, lets ShiftGears
 * pick a gear, and sets motor torque, steer angles and audio pitch. breakOn and breakOff toggle
 * brake torque on the rear wheels only. GearRatio must be non-empty and CurrentGear a valid index
 * into it.
 */
using System;

[Serializable]
public class Carscript : UnityEngine.MonoBehaviour {
	private UnityEngine.GUITexture gui;
	private UnityEngine.Rect defaultRect;
	private UnityEngine.Vector2 guiTouchOffset;
	private bool sliding = false;
	public UnityEngine.GameObject truck;
	public float gazinput;
	public float SteeringWheelAngle;
	public float steerInput;
	public bool accelometerStearing;
	public bool SterrinViaTouch = true;
	public float CenterOfMassForward;
	public float CenterOfMassHeight;
	public float ForwardFrictionStiffness = 0.5f;
	public float SidewaysFrictionStiffness = 0.01f;
	public float RearForwardFrictionStiffness = 0.01f;
	public float RearSidewaysFrictionStiffness = 0.01f;
	public bool autosteer = true;
	public UnityEngine.WheelCollider RearLeftWheel;
	public UnityEngine.WheelCollider RearRightWheel;
	public UnityEngine.WheelCollider FrontLeftWheel;
	public UnityEngine.WheelCollider FrontRightWheel;
	public float maxspeed;
	public float maxsteer;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 190;
	public float MaxEngineRPM = 3000;
	public float MinEngineRPM = 1000;
	private float EngineRPM;
	public bool braked;
	public float brakePower = 1000;
	public virtual void Start() {
		gui = gameObject.GetComponent<UnityEngine.GUITexture>();
		guiTouchOffset.x = defaultRect.width * 0.5f;
		guiTouchOffset.y = defaultRect.height * 0.5f;
		// Center of mass is set in the rigidbody's local space: height on y and forward offset on
		// z.
		truck.rigidbody.centerOfMass = new UnityEngine.Vector3(0, CenterOfMassHeight, CenterOfMassForward);
	}
	public virtual void Update() {
		// Speeds of exactly 0, 10, 15, 20, 30 or 35, and any speed of 60 or more, match no branch
		// and leave maxsteer unchanged.
		if (autosteer) {
			if (truck.rigidbody.velocity.magnitude > 0 && truck.rigidbody.velocity.magnitude < 10) {
				maxsteer = 30;
			} else if (truck.rigidbody.velocity.magnitude > 10 && truck.rigidbody.velocity.magnitude < 15) {
				maxsteer = 20;
			} else if (truck.rigidbody.velocity.magnitude > 15 && truck.rigidbody.velocity.magnitude < 20) {
				maxsteer = 17;
			} else if (truck.rigidbody.velocity.magnitude > 20 && truck.rigidbody.velocity.magnitude < 30) {
				maxsteer = 10;
			} else if (truck.rigidbody.velocity.magnitude > 30 && truck.rigidbody.velocity.magnitude < 35) {
				maxsteer = 2;
			} else if (truck.rigidbody.velocity.magnitude > 35 && truck.rigidbody.velocity.magnitude < 60) {
				maxsteer = 1;
			}
		}
		// The x and z world components are each clamped separately to [-maxspeed, maxspeed]. y is
		// left alone.
		if (truck.rigidbody.velocity.x > maxspeed) {
			var velocity = truck.rigidbody.velocity;
			velocity.x = maxspeed;
			truck.rigidbody.velocity = velocity;
		}
		if (truck.rigidbody.velocity.x < -maxspeed) {
			var velocity = truck.rigidbody.velocity;
			velocity.x = -maxspeed;
			truck.rigidbody.velocity = velocity;
		}
		if (truck.rigidbody.velocity.z > maxspeed) {
			var velocity = truck.rigidbody.velocity;
			velocity.z = maxspeed;
			truck.rigidbody.velocity = velocity;
		}
		if (truck.rigidbody.velocity.z < -maxspeed) {
			var velocity = truck.rigidbody.velocity;
			velocity.z = -maxspeed;
			truck.rigidbody.velocity = velocity;
		}
		// The front wheels' average rpm times the current gear ratio. Example: 500 and 700 rpm
		// with ratio 4 give 600 * 4 = 2400.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		// This must run after EngineRPM is computed, since it shifts based on that value. The
		// torque below then uses the gear it chose.
		ShiftGears();
		// The truck's audio pitch runs from 1 at zero RPM and is capped at 2, so it reaches the
		// cap at MaxEngineRPM.
		truck.audio.pitch = UnityEngine.Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
		if (truck.audio.pitch > 2.0)
			truck.audio.pitch = 2;
		if (SterrinViaTouch) {
			// Torque is divided by the gear ratio on all four wheels. Example: 190 / 2 * 1 = 95.
			RearLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * gazinput;
			RearRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * gazinput;
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * gazinput;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * gazinput;
			if (accelometerStearing) {
				// Touch steering is scaled by 0.005. With maxsteer 30 and input 100, that gives 15
				// degrees.
				FrontLeftWheel.steerAngle = maxsteer * steerInput * 0.005f;
				FrontRightWheel.steerAngle = maxsteer * steerInput * 0.005f;
			}
			if (!accelometerStearing) {
				FrontLeftWheel.steerAngle = maxsteer * SteeringWheelAngle * 0.005f;
				FrontRightWheel.steerAngle = maxsteer * SteeringWheelAngle * 0.005f;
			}
		}
		if (!SterrinViaTouch) {
			RearLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
			RearRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * UnityEngine.Input.GetAxis("Vertical");
			// Keyboard steering uses the raw axis in [-1, 1], so the angle spans ±maxsteer.
			FrontLeftWheel.steerAngle = maxsteer * UnityEngine.Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle = maxsteer * UnityEngine.Input.GetAxis("Horizontal");
		}
		// This sets the pitch of this object's own audio source, which is separate from the
		// truck's. It uses a 1.65 multiplier and has no cap. Example: 2400/3000 * 1.65 + 1 = 2.32.
		audio.pitch = UnityEngine.Mathf.Abs(EngineRPM / MaxEngineRPM * 1.65f) + 1f;
	}
	/// <summary>
	/// Only the front-left wheel's rpm is used to test candidate gears, while EngineRPM averages
	/// both front wheels.
	/// </summary>
	public virtual void ShiftGears() {
		int AppropriateGear;
		if (EngineRPM >= MaxEngineRPM) {
			AppropriateGear = CurrentGear;
			// At or above MaxEngineRPM, the lowest gear whose rpm would fall below the max is
			// chosen. If none qualifies, the current gear is kept.
			for(var gear = 0; gear < GearRatio.Length; gear ++ ) {
				if (FrontLeftWheel.rpm * GearRatio[gear] < MaxEngineRPM) {
					AppropriateGear = gear;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		if (EngineRPM <= MinEngineRPM) {
			AppropriateGear = CurrentGear;
			// At or below MinEngineRPM, the search runs from the highest gear down to the first
			// whose rpm would exceed the min.
			for(var gear = GearRatio.Length - 1; gear >= 0; gear-- ) {
				if (FrontLeftWheel.rpm * GearRatio[gear] > MinEngineRPM) {
					AppropriateGear = gear;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
	public virtual void breakOn() {
		braked = true;
		// Brake torque is set only on the rear wheels.
		RearLeftWheel.brakeTorque = brakePower;
		RearRightWheel.brakeTorque = brakePower;
	}
	public virtual void breakOff() {
		braked = false;
		RearLeftWheel.brakeTorque = 0;
		RearRightWheel.brakeTorque = 0;
	}
}
