/*
 * Drives the truck components: keyboard, touch and tilt input become motor torque, steering and
 * brake torque on four wheels, and further tests cover the speed clamp, gear changes, drift mode,
 * the anti-roll bar, handbrake and camera buttons, the follow camera and the HUD texts. Most tests
 * start from Truck(). A wheel counts as grounded while its centre lies between y = 0 and radius +
 * suspensionDistance, 0.8 by default, and the anti-roll tests place wheels on or off the ground
 * with that range.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class DrivingTests : Scene
{
    [Fact]
    public void KeyboardDrivesAllFourWheelsSteersTheFrontAndBrakesTheRear()
    {
        // With Vertical at 1, every wheel must get a quarter of 190 as motor torque and only the
        // front wheels steer (15 at Horizontal 0.5); the center of mass takes CenterOfMassHeight
        // on y and CenterOfMassForward on z.
        var car = Truck();
        car.SterrinViaTouch = false;
        car.CenterOfMassHeight = -0.5f;
        car.CenterOfMassForward = 0.2f;
        Host.Axis("Vertical", 1);
        Host.Axis("Horizontal", 0.5f);
        Host.Step();
        Assert.Equal(new Vector3(0, -0.5f, 0.2f), car.rigidbody.centerOfMass);
        Assert.All(new[] { car.FrontLeftWheel, car.FrontRightWheel, car.RearLeftWheel, car.RearRightWheel },
            w => Assert.Equal(190 / 4f, w.motorTorque));
        Assert.Equal(15, car.FrontRightWheel.steerAngle);
        Assert.Equal(0, car.RearLeftWheel.steerAngle);
        Assert.Equal(1200 / 3000f * 1.65f + 1, car.audio.pitch, 4);
        // breakOn must put 1000 on the rear wheels only, and breakOff must clear it again.
        car.breakOn();
        Assert.Equal(1000, car.RearRightWheel.brakeTorque);
        Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
        car.breakOff();
        Assert.Equal(0, car.RearRightWheel.brakeTorque);
    }

    [Fact]
    public void TouchModeTakesThePedalAndTheWheelOrTheTilt()
    {
        var car = Truck();
        // In touch mode a gazinput of -1 must reverse the torque to -190 / 4, and steering comes
        // from SteeringWheelAngle, giving 15.
        car.gazinput = -1;
        car.SteeringWheelAngle = 100;
        car.steerInput = 200;
        Host.Step();
        Assert.Equal(-190 / 4f, car.RearLeftWheel.motorTorque);
        Assert.Equal(15, car.FrontLeftWheel.steerAngle, 4);
        // With accelometerStearing on, the source switches to steerInput, which must give 30 here.
        car.accelometerStearing = true;
        Host.Step();
        Assert.Equal(30, car.FrontLeftWheel.steerAngle, 4);
    }

    [Theory]
    [InlineData(5, 30)]
    [InlineData(40, 1)]
    [InlineData(10, 99)]
    public void AutosteerNarrowsWithSpeedAndKeepsItOnABoundary(float speed, float maxsteer)
    {
        // Traced cases: speed 5 must set maxsteer to 30, speed 40 to 1, and speed 10 must leave
        // the previous 99 unchanged.
        var car = Truck();
        car.maxspeed = 100;
        car.maxsteer = 99;
        car.rigidbody.velocity = new Vector3(0, 0, speed);
        Host.Step();
        Assert.Equal(maxsteer, car.maxsteer);
    }

    [Fact]
    public void SpeedIsClampedOnTheGroundAxesOnly()
    {
        var car = Truck();
        // Each ground axis is clamped on its own: 50 and -50 become 20 and -20 while y keeps 7;
        // scaling the horizontal length down to 20 would instead give about 14.1 on each axis.
        car.rigidbody.velocity = new Vector3(50, 7, -50);
        Host.Step();
        Assert.Equal(new Vector3(20, 7, -20), car.rigidbody.velocity);
    }

    [Theory]
    [InlineData(1000, 0, 2)]
    [InlineData(300, 2, 0)]
    [InlineData(2000, 1, 1)]
    [InlineData(100, 1, 1)]
    public void GearsShiftAtTheRpmLimitsAndStayWhenNoneFits(float rpm, int gear, int expected)
    {
        // Both front wheels carry the rpm; from gear 0 at 1000 rpm the gear must jump to 2, from
        // gear 2 at 300 rpm drop to 0, and at 2000 or 100 rpm gear 1 must stay.
        var car = Truck();
        car.CurrentGear = gear;
        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = rpm;
        Host.Step();
        Assert.Equal(expected, car.CurrentGear);
    }

    [Fact]
    public void TouchPedalsDriveAndTiltSteers()
    {
        var car = Truck();
        var steeringWheel = new GameObject("SteeringWheel");
        // Both pedals read touches and share one steering-wheel object that they show or hide.
        changingvarialetest Pedal(string name)
        {
            var pedal = Add<changingvarialetest>(name);
            pedal.gameObject.AddComponent<GUITexture>();
            pedal.usingDevice = true;
            pedal.wheelkidon = steeringWheel;
            return pedal;
        }
        var gas = Pedal("Gazzz");
        var brake = Pedal("Breakkk");
        // At width 800 the gas inset starts at 800 / 1.14 ≈ 701.8 and is 800 / 8.5 ≈ 94.1 wide, so
        // the began touch at x 720 lands on it, must set gazinput to 1 and must show the steering
        // wheel.
        Host.Touch(720, 50, TouchPhase.Began);
        Host.Step();
        Assert.Equal(new Rect(800 / 1.14f, 0, 800 / 8.5f, 800 / 4.4f), gas.myGUITexture.pixelInset);
        Assert.Equal(1, car.gazinput);
        Assert.True(steeringWheel.active);
        // A touch at (600, 40), off the gas inset, must give -1, and an ended touch must release
        // gazinput to 0.
        Host.Touch(600, 40, TouchPhase.Stationary);
        Host.Step();
        Assert.Equal(-1, car.gazinput);
        Host.Touch(10, 10, TouchPhase.Ended);
        Host.Step();
        Assert.Equal(0, car.gazinput);
        // With tilt steering on, an x acceleration of 0.5 must set steerInput to 0.65, switch the
        // car to tilt steering and hide the steering wheel.
        gas.SteerViaAcc = brake.SteerViaAcc = true;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Host.Step();
        Assert.Equal(0.65f, car.steerInput, 4);
        Assert.True(car.accelometerStearing);
        Assert.False(steeringWheel.active);
    }

    [Fact]
    public void DriftStartsWithATouchOnItsButtonOrFire1AndEndsWithIt()
    {
        // The drift controller acts on a separate truck object with its own Rigidbody and
        // AudioSource, and its button inset covers 0 to 100 on both axes.
        var truck = new GameObject("Truck");
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<AudioSource>();
        var drift = Add<VehicleController>("Drift");
        drift.gameObject.AddComponent<AudioSource>();
        drift.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        drift.truck = truck;
        drift.GearRatio = new float[] { 4, 3, 2 };
        drift.maxspeed = 20;
        drift.maxsteer = 30;
        drift.gazinput = 1;
        drift.FrontLeftWheel = Wheel(truck.transform, "FrontLeft");
        drift.FrontRightWheel = Wheel(truck.transform, "FrontRight");
        drift.RearLeftWheel = Wheel(truck.transform, "RearLeft");
        drift.RearRightWheel = Wheel(truck.transform, "RearRight");
        Host.Axis("Horizontal", -1);
        // Before drifting: 750 torque split over four wheels and full left steer of -30.
        Host.Run(2);
        Assert.Equal(750 / 4f, drift.RearLeftWheel.motorTorque);
        Assert.Equal(-30, drift.FrontRightWheel.steerAngle);
        // A touch that begins on the button must start drifting (engine torque 5000, rear brakes
        // 1000, front sideways stiffness 0.01), and the ended touch must restore 750, 0 and 0.8.
        Host.Touch(50, 50, TouchPhase.Began);
        Host.Run(2);
        Assert.Equal(5000, drift.EngineTorque);
        Assert.Equal(1000, drift.RearRightWheel.brakeTorque);
        Assert.Equal(0.01f, drift.FrontLeftWheel.sidewaysFriction.stiffness);
        Host.Touch(50, 50, TouchPhase.Ended);
        Host.Run(2);
        Assert.Equal(750, drift.EngineTorque);
        Assert.Equal(0, drift.RearRightWheel.brakeTorque);
        Assert.Equal(0.8f, drift.FrontLeftWheel.sidewaysFriction.stiffness);
        // Holding Fire1 must have the same effect, and releasing it must restore the torque within
        // a single step.
        Host.Button("Fire1", true);
        Host.Run(2);
        Assert.Equal(5000, drift.EngineTorque);
        Assert.Equal(1000, drift.RearRightWheel.brakeTorque);
        Host.Button("Fire1", false);
        Host.Step();
        Assert.Equal(750, drift.EngineTorque);
    }

    /// <summary>
    /// Body of mass 1000 at height 0.6 with a wheel one unit to each side; unrolled, a local height
    /// h puts the wheel centre at 0.6 + h, so -0.4 gives 0.2, inside the grounded range, and 1
    /// gives 1.6, off the ground.
    /// </summary>
    static AntiRollBar RollBar(float leftHeight, float rightHeight)
    {
        var bar = Add<AntiRollBar>("Body");
        bar.gameObject.AddComponent<Rigidbody>().mass = 1000;
        bar.transform.position = new Vector3(0, 0.6f, 0);
        bar.WheelL = Wheel(bar, "Left");
        bar.WheelR = Wheel(bar, "Right");
        bar.WheelL.transform.localPosition = new Vector3(-1, leftHeight, 0);
        bar.WheelR.transform.localPosition = new Vector3(1, rightHeight, 0);
        return bar;
    }

    [Fact]
    public void AntiRollBarLevelsARolledBody()
    {
        // Both wheel centres sit near 0.4, grounded on each side; after five steps the 5 degree
        // roll must have shrunk without crossing level, and the pushes must cancel out in linear
        // velocity.
        var bar = RollBar(-0.2f, -0.2f);
        bar.transform.rotation = Quaternion.Euler(0, 0, 5);
        Host.Run(5);
        Assert.InRange(bar.transform.eulerAngles.z, 0.5f, 4.5f);
        Assert.Equal(0, bar.rigidbody.velocity.magnitude, 4);
    }

    [Fact]
    public void AnAirborneWheelCountsAsFullyExtended()
    {
        var bar = RollBar(-0.4f, 1);
        Host.Step();
        // Left travel (0.2 - 0.5) / 0.3 = -1, right 1: the left side alone is pushed up by 10000.
        Assert.Equal(10000 / 1000f * 0.02f, bar.rigidbody.velocity.y, 4);
        // Through AddForceAtPosition, an upward push at the left wheel, about one unit toward -x,
        // gives Cross(arm, force).z = arm.x × force.y, which is negative.
        Assert.True(bar.rigidbody.angularVelocity.z < 0);
    }

    [Fact]
    public void HandbrakeButtonTogglesTheRearBrakesAndItsSkin()
    {
        var handbrake = Add<handbreak>("Handbrake");
        handbrake.SkinOfBreak = new GUISkin();
        handbrake.SkinOfBreakOff = new GUISkin();
        handbrake.RearLeftWheel = Add<WheelCollider>("RearLeft");
        handbrake.RearRightWheel = Add<WheelCollider>("RearRight");
        // Each click at (700, 280) toggles the handbrake: the first must set 1000 on the rear
        // wheels and the second clear it, and each skin is checked one step after its toggle.
        Host.Click(700, 280);
        Host.Step();
        Assert.Equal(1000, handbrake.RearLeftWheel.brakeTorque);
        Host.Step();
        Assert.Same(handbrake.SkinOfBreak, GUI.skin);
        Host.Click(700, 280);
        Host.Step();
        Assert.Equal(0, handbrake.RearRightWheel.brakeTorque);
        Host.Step();
        Assert.Same(handbrake.SkinOfBreakOff, GUI.skin);
    }

    [Fact]
    public void CameraButtonsCycleCamerasThreeTwoOne()
    {
        var cameras = new[] { Add<Camera>("Camera1"), Add<Camera>("Camera2"), Add<Camera>("Camera3") };
        var plain = Add<CameraSwitcher>("Switcher");
        var skinned = Add<GuiSkinCamerSwitch>("SkinnedSwitcher");
        (plain.camera1, plain.camera2, plain.camera3) = (cameras[0], cameras[1], cameras[2]);
        (skinned.camera1, skinned.camera2, skinned.camera3) = (cameras[0], cameras[1], cameras[2]);
        // Both switchers are clicked in turn, three times each, and every click must leave exactly
        // one camera enabled: camera 3, then 2, then 1.
        foreach (var (x, y) in new[] { (230f, 160f), (710f, 10f) })
            foreach (var shown in new[] { 2, 1, 0 })
            {
                Host.Click(x, y);
                Host.Step();
                Assert.Equal(new[] { shown }, Enumerable.Range(0, 3).Where(i => cameras[i].enabled));
            }
    }

    [Fact]
    public void FollowCameraSitsBehindAndAboveItsTargetAndLooksAtIt()
    {
        var follow = Add<SmoothFolloww>("Camera");
        // Without a target the camera must stay at the origin.
        Host.Step(0.5f);
        Near(Vector3.zero, follow.transform.position);
        follow.target = new GameObject("Truck").transform;
        follow.target.position = new Vector3(5, 1, 5);
        follow.target.rotation = Quaternion.Euler(0, 110, 0);
        // The camera must land at the target plus (0, 5, -10) and look along (0, -5, 10), the same
        // offset whatever the target's yaw of 110 degrees.
        Host.Step(0.5f);
        Near(new Vector3(5, 6, -5), follow.transform.position);
        Near(new Vector3(0, -5, 10).normalized, follow.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void HudShowsSpeedRpmHealthAndTouches()
    {
        var hud = Add<Gui>("Truck");
        hud.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        hud.FrontLeftWheel = Wheel(hud, "FrontLeft", 250);
        hud.speedkmp = Add<GUIText>("Speed");
        hud.FrontLeftLabel = Add<GUIText>("Rpm");
        var damage = hud.gameObject.AddComponent<TruckDamage>();
        damage.truckHealthText = Add<GUIText>("Health");
        damage.CurrentHealth = 9950;
        Add<GUITexturePosision>("Backdrop").gameObject.AddComponent<GUITexture>();
        var hint = Add<TouchHintDisplay>("Hint");
        hint.jalvazo = Add<GUIText>("HintText");
        var image = Add<TouchExample>("Image");
        image.myImg = image.gameObject.AddComponent<GUITexture>();
        image.myImg.pixelInset = new Rect(0, 0, 100, 100);
        // Console output goes to a StringWriter only around the touch step, so the printed message
        // can be compared; then the old writer is restored.
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        Host.Touch(50, 50, TouchPhase.Began);
        Host.Step();
        Console.SetOut(console);
        // 10 m/s forward shows as 36.0 km/h (10 × 3.6); health 9950 appears as a scrollbar of size
        // 99.5, the value divided by 100.
        Assert.Equal("36.0\tkm/h", hud.speedkmp.text);
        Assert.Equal("250.0\tFL rpm/h", hud.FrontLeftLabel.text);
        Assert.Equal("Health: 9950/10000", damage.truckHealthText.text);
        Assert.Contains(("HorizontalScrollbar", "0, size 99.5"), Host.Controls.Select(c => (c.kind, c.text)));
        Assert.Equal(new Rect(-7, 0, 800, 480), GameObject.Find("Backdrop").GetComponent<GUITexture>().pixelInset);
        Assert.Equal("sd", hint.jalvazo.text);
        Assert.Equal("Touch has began on image", printed.ToString().Trim());
    }
}
