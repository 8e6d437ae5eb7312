/*
 * Drives a wheeled truck each frame from gazinput, the Horizontal axis, the Fire1 button and
 * touches on this object's GUITexture. Update picks a steering limit from speed, clamps world x
 * and z velocity, derives engine rpm from the front wheels and the current gear, and lets
 * ShiftGears change gear. It then sets motor torque, steer angle and sound pitch. Two blocks then
 * switch every wheel between drift settings (low friction, rear brakes, high torque) and normal
 * grip. The touch scan runs last, so the sliding flag it sets is read on the next frame.
 */
using System;
using UnityEngine;

[Serializable]
public class VehicleController : MonoBehaviour
{
    /// <summary>
    /// Its Rigidbody and AudioSource are used; the four WheelColliders are assigned separately.
    /// </summary>
    public UnityEngine.GameObject truck;
    /// <summary>
    /// Throttle factor multiplied into motor torque on each frame; 0 gives no drive, and a negative
    /// value reverses the torque.
    /// </summary>
    public float gazinput;
    /// <summary>
    /// Centre of mass offsets in the truck's local space, applied once in Start; the x offset is
    /// always zero.
    /// </summary>
    public float CenterOfMassZ;
    public float CenterOfMassY;
    public float FrontForwardStiffness= 0.5f;
    public float FrontSidewaysStiffness= 0.01f;
    public float RearForwardStiffness= 0.01f;
    public float RearSidewaysStiffness= 0.01f;
    /// <summary>
    /// When true, Update rewrites maxsteer from speed each frame. The drift block clears this flag
    /// and the normal block sets it again.
    /// </summary>
    public bool  autosteer= true;
    public UnityEngine.WheelCollider RearLeftWheel;
    public UnityEngine.WheelCollider RearRightWheel;
    public UnityEngine.WheelCollider FrontLeftWheel;
    public UnityEngine.WheelCollider FrontRightWheel;
    public float maxspeed;       //maximal vitess
    public float maxsteer;       //Angle de rotation de la roue
    /// <summary>
    /// Indexed by CurrentGear for both rpm and torque, so an empty array or an out-of-range
    /// CurrentGear throws in Update.
    /// </summary>
    public float[] GearRatio;    //Engrenages
    public int CurrentGear;  
    public float EngineTorque= 190f; //Puissance Moteur
    public float MaxEngineRPM= 3000f; // RPM MAXIMAL
    public float MinEngineRPM= 1000f; // RPM MINIMAL
    /// <summary>
    /// Rebuilt in each Update from front wheel rpm; ShiftGears reads it before it is used for
    /// pitch.
    /// </summary>
    private float EngineRPM;
    public bool  braked= false;
    public float brakePower= 1000f;
    private UnityEngine.GUITexture gui;
    private UnityEngine.Rect defaultRect;
    private UnityEngine.Vector2 guiTouchOffset;
    /// <summary>
    /// True while a touch rests on the GUITexture; like Fire1, it forces the drift settings.
    /// </summary>
    private bool  sliding = false;
    
    // Use this for initialization
    public void Start()
    {
        // Needs a GUITexture on this same object, because the touch scan in Update calls HitTest
        // on it.
        this.gui = (UnityEngine.GUITexture) this.GetComponent(typeof(UnityEngine.GUITexture));
        this.guiTouchOffset.x = this.defaultRect.width * 0.5f;
        this.guiTouchOffset.y = this.defaultRect.height * 0.5f;
        // Set in the truck body's local space, so the Y and Z fields are offsets from its origin.
        this.truck.rigidbody.centerOfMass = new UnityEngine.Vector3(0, this.CenterOfMassY, this.CenterOfMassZ);
    }
    
    // Update is called once per frame
    public void Update()
    {
        // Declared outside the loop so that the release check after the touch scan sees the last
        // touch read.
        UnityEngine.Touch touch = default(UnityEngine.Touch);
        // Steering narrows as speed rises: at 12 units/s maxsteer is 20, at 32 it is 2. The bounds
        // are strict, so at exactly 0, 10, 15, 20, 30 or 35, or at 60 and above, maxsteer keeps
        // its last value.
        if (this.autosteer)
        {
            if(this.truck.rigidbody.velocity.magnitude > 0 && this.truck.rigidbody.velocity.magnitude < 10 )
            {
                this.maxsteer = 30;
            }
            else
            {
                if (this.truck.rigidbody.velocity.magnitude > 10 && this.truck.rigidbody.velocity.magnitude < 15)
                {
                    this.maxsteer = 20;
                }
                else
                {
                    if (this.truck.rigidbody.velocity.magnitude > 15 && this.truck.rigidbody.velocity.magnitude < 20)
                    {
                        this.maxsteer = 17;
                    }
                    else
                    {
                        if (this.truck.rigidbody.velocity.magnitude > 20 && this.truck.rigidbody.velocity.magnitude < 30)
                        {
                            this.maxsteer = 10;
                        }
                        else
                        {
                            if (this.truck.rigidbody.velocity.magnitude > 30 && this.truck.rigidbody.velocity.magnitude < 35)
                            {
                                this.maxsteer = 2;
                            }
                            else
                            {
                                if(this.truck.rigidbody.velocity.magnitude > 35 && this.truck.rigidbody.velocity.magnitude < 60)
                                {
                                    this.maxsteer = 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Each world axis is clamped on its own and y is left alone, so overall speed can pass
        // maxspeed. With maxspeed 20, a velocity of (20, 0, 20) is kept and has a magnitude of
        // about 28.3.
        if (this.truck.rigidbody.velocity.x > this.maxspeed)
        {
            UnityEngine.Vector3 velocity = this.truck.rigidbody.velocity;
            velocity.x = this.maxspeed;
            this.truck.rigidbody.velocity = velocity;
        }
        if (this.truck.rigidbody.velocity.x < -this.maxspeed)
        {
            UnityEngine.Vector3 velocity = this.truck.rigidbody.velocity;
            velocity.x = -this.maxspeed;
            this.truck.rigidbody.velocity = velocity;
        }
        if (this.truck.rigidbody.velocity.z > this.maxspeed)
        {
            UnityEngine.Vector3 velocity = this.truck.rigidbody.velocity;
            velocity.z = this.maxspeed;
            this.truck.rigidbody.velocity = velocity;
        }
        if (this.truck.rigidbody.velocity.z < -this.maxspeed)
        {
            UnityEngine.Vector3 velocity = this.truck.rigidbody.velocity;
            velocity.z = -this.maxspeed;
            this.truck.rigidbody.velocity = velocity;
        }
        // Average front wheel rpm times the gear ratio: wheels at 300 and 320 rpm with ratio 4
        // give 310 * 4 = 1240.
        this.EngineRPM = (this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2 * this.GearRatio[this.CurrentGear];
        // Runs after EngineRPM is set, so the shift uses this frame's value. The new gear feeds
        // the torque below, while EngineRPM is not rebuilt until the next frame.
        this.ShiftGears();
        // Pitch rises from 1 by rpm over MaxEngineRPM, so 1500 / 3000 gives 1.5. Abs keeps
        // reversing wheels from lowering it.
        this.truck.audio.pitch = UnityEngine.Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 1f;
        // The truck's pitch is capped at 2.
        if (this.truck.audio.pitch > 2f)
        {
            this.truck.audio.pitch = 2f;
        }
        // All four wheels get the same torque, divided by the gear ratio: 750 / 4 * 1 = 187.5.
        // This reads EngineTorque before the blocks below change it, so the first frame uses the
        // inspector value and later frames use 750 or 5000.
        this.RearLeftWheel.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.gazinput ;
        this.RearRightWheel.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.gazinput;
        this.FrontLeftWheel.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.gazinput;
        this.FrontRightWheel.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.gazinput;
        // The Horizontal axis, from -1 to 1, scales maxsteer. With maxsteer 20, an input of -0.5
        // steers the front wheels to -10 degrees.
        this.FrontLeftWheel.steerAngle = this.maxsteer * UnityEngine.Input.GetAxis("Horizontal") ;
        this.FrontRightWheel.steerAngle = this.maxsteer * UnityEngine.Input.GetAxis("Horizontal") ;
        // GetButtonDown is true only on the frame of the press, and sliding comes from the
        // previous frame's touch scan. Clearing autosteer keeps maxsteer at 25; the block also
        // raises torque, brakes the rear wheels and drops all friction stiffness so the wheels
        // lose grip.
        if (this.sliding || UnityEngine.Input.GetButtonDown("Fire1"))
        {
            this.autosteer = false;
            this.EngineTorque = 5000f;
            this.maxsteer = 25f;
            this.braked = true;
            this.RearLeftWheel.brakeTorque = this.brakePower;
            this.RearRightWheel.brakeTorque = this.brakePower;
            UnityEngine.WheelFrictionCurve rearLeftSideways = this.RearLeftWheel.sidewaysFriction;
            rearLeftSideways.stiffness = 0.01f;
            this.RearLeftWheel.sidewaysFriction = rearLeftSideways;
            UnityEngine.WheelFrictionCurve rearRightSideways = this.RearRightWheel.sidewaysFriction;
            rearRightSideways.stiffness = 0.01f;
            this.RearRightWheel.sidewaysFriction = rearRightSideways;
            UnityEngine.WheelFrictionCurve frontLeftSideways = this.FrontLeftWheel.sidewaysFriction;
            frontLeftSideways.stiffness = 0.01f;
            this.FrontLeftWheel.sidewaysFriction = frontLeftSideways;
            UnityEngine.WheelFrictionCurve frontRightSideways = this.FrontRightWheel.sidewaysFriction;
            frontRightSideways.stiffness = 0.01f;
            this.FrontRightWheel.sidewaysFriction = frontRightSideways;
            UnityEngine.WheelFrictionCurve frontRightForward = this.FrontRightWheel.forwardFriction;
            frontRightForward.stiffness = 0.015f;
            this.FrontRightWheel.forwardFriction = frontRightForward;
            UnityEngine.WheelFrictionCurve frontLeftForward = this.FrontLeftWheel.forwardFriction;
            frontLeftForward.stiffness = 0.015f;
            this.FrontLeftWheel.forwardFriction = frontLeftForward;
            UnityEngine.WheelFrictionCurve rearRightForward = this.RearRightWheel.forwardFriction;
            rearRightForward.stiffness = 0.01f;
            this.RearRightWheel.forwardFriction = rearRightForward;
            UnityEngine.WheelFrictionCurve rearLeftForward = this.RearLeftWheel.forwardFriction;
            rearLeftForward.stiffness = 0.01f;
            this.RearLeftWheel.forwardFriction = rearLeftForward;
        }
        // This block runs on every frame where neither a touch slides nor Fire1 is held, and when
        // Fire1 is let go. Drift settings therefore last while either holds, and because this block
        // comes second it wins whenever both run.
        if ((!this.sliding && !UnityEngine.Input.GetButton("Fire1")) || UnityEngine.Input.GetButtonUp("Fire1"))
        {
            // Normal driving values: torque back to 750, autosteer on, rear brakes released, and
            // every forward and sideways stiffness set to 0.8.
            this.EngineTorque = 750f;
            this.autosteer = true;
            this.braked = false;
            this.RearLeftWheel.brakeTorque = 0f;
            this.RearRightWheel.brakeTorque = 0f;
            UnityEngine.WheelFrictionCurve rearLeftSideways = this.RearLeftWheel.sidewaysFriction;
            rearLeftSideways.stiffness = 0.8f;
            this.RearLeftWheel.sidewaysFriction = rearLeftSideways;
            UnityEngine.WheelFrictionCurve rearRightSideways = this.RearRightWheel.sidewaysFriction;
            rearRightSideways.stiffness = 0.8f;
            this.RearRightWheel.sidewaysFriction = rearRightSideways;
            UnityEngine.WheelFrictionCurve frontLeftSideways = this.FrontLeftWheel.sidewaysFriction;
            frontLeftSideways.stiffness = 0.8f;
            this.FrontLeftWheel.sidewaysFriction = frontLeftSideways;
            UnityEngine.WheelFrictionCurve frontRightSideways = this.FrontRightWheel.sidewaysFriction;
            frontRightSideways.stiffness = 0.8f;
            this.FrontRightWheel.sidewaysFriction = frontRightSideways;
            UnityEngine.WheelFrictionCurve frontRightForward = this.FrontRightWheel.forwardFriction;
            frontRightForward.stiffness = 0.8f;
            this.FrontRightWheel.forwardFriction = frontRightForward;
            UnityEngine.WheelFrictionCurve frontLeftForward = this.FrontLeftWheel.forwardFriction;
            frontLeftForward.stiffness = 0.8f;
            this.FrontLeftWheel.forwardFriction = frontLeftForward;
            UnityEngine.WheelFrictionCurve rearRightForward = this.RearRightWheel.forwardFriction;
            rearRightForward.stiffness = 0.8f;
            this.RearRightWheel.forwardFriction = rearRightForward;
            UnityEngine.WheelFrictionCurve rearLeftForward = this.RearLeftWheel.forwardFriction;
            rearLeftForward.stiffness = 0.8f;
            this.RearLeftWheel.forwardFriction = rearLeftForward;
        }
        // This object's own sound follows a steeper, uncapped curve: 1500 / 3000 * 1.65 + 1
        // = 1.825, and at full rpm it reaches 2.65.
        this.audio.pitch = (UnityEngine.Mathf.Abs((this.EngineRPM / this.MaxEngineRPM) * 1.65f)) + 1f;
        // A touch over the GUITexture sets sliding. Only the last touch's phase is checked for
        // release. With no touches, touch keeps its default Began phase, so sliding is left
        // unchanged.
        for (int i = 0; i < UnityEngine.Input.touchCount; i++)
        {
			touch = UnityEngine.Input.GetTouch(i);
            if (this.gui.HitTest(touch.position))
            {
                this.sliding = true;
            }
        }
        if ((touch.phase == UnityEngine.TouchPhase.Ended) || (touch.phase == UnityEngine.TouchPhase.Canceled))
        {
            this.sliding = false;
        }
    }
    
    /// <summary>
    /// Shifts only when EngineRPM is at or past a limit, testing each ratio against the front-left
    /// wheel alone. If no gear fits, CurrentGear is kept.
    /// </summary>
    public virtual void ShiftGears()
    {
        // Upshift takes the lowest index that brings rpm under the maximum. With ratios [4, 3, 2],
        // MaxEngineRPM 3000 and 900 wheel rpm, the products are 3600 and then 2700, so gear 1 is
        // chosen.
        if (this.EngineRPM >=  this.MaxEngineRPM)
        {
            int appropriateGear = this.CurrentGear;
            for (int i = 0; i < this.GearRatio.Length; i++)
            {
                if ((this.FrontLeftWheel.rpm * this.GearRatio[i]) < this.MaxEngineRPM)
                {
                    appropriateGear = i;
                    break;
                }
            }
            this.CurrentGear = appropriateGear;
        }
        // Downshift scans from the highest index for the first gear above the minimum. With ratios
        // [4, 3, 2], MinEngineRPM 1000 and 300 wheel rpm, the products are 600, 900 and then 1200,
        // so gear 0 is chosen. Both checks read EngineRPM from before any shift, so with Min below
        // Max at most one of them runs.
        if (this.EngineRPM <=  this.MinEngineRPM)
        {
            int appropriateGear = this.CurrentGear;
            for (int i = this.GearRatio.Length - 1; i >= 0; i--)
            {
                if ((this.FrontLeftWheel.rpm * this.GearRatio[i]) > this.MinEngineRPM)
                {
                    appropriateGear = i;
                    break;
                }
            }
            this.CurrentGear = appropriateGear;
        }
    }
    
    /// <summary>
    /// Brakes the rear wheels only. The normal block in Update sets those brakes back to 0 on every
    /// frame it runs, so this holds only while drifting or until such a frame.
    /// </summary>
    public virtual void breakOn()
    {
        this.braked = true;
        this.RearLeftWheel.brakeTorque = this.brakePower;
        this.RearRightWheel.brakeTorque = this.brakePower;
    }
    
    /// <summary>
    /// Releases the rear brakes and clears braked, as the normal block in Update also does.
    /// </summary>
    public virtual void breakOff()
    {
        this.braked = false;
        this.RearLeftWheel.brakeTorque = 0f;
        this.RearRightWheel.brakeTorque = 0f;
    }
}
