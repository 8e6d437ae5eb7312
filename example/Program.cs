// The start: plays the engine's part through the stand-in in stubs/. It builds each level's objects
// as the level holds them, sets their fields as the inspector would, feeds input, runs frames and
// prints what the player sees, along the game's main path.
using System;
using System.Linq;
using StandIn;
using UnityEngine;

Host.Reset();
Host.Levels["Splash"] = () => new GameObject("Logo").AddComponent<unitylogo>();
Host.Levels["LevelMainMenu"] = () => new GameObject("Menu").AddComponent<manimenujava>();
Host.Levels["LevelLoad"] = () => new GameObject("Picker").AddComponent<loadlevelsjava>();
Host.Levels["Level2"] = () => new GameObject("LevelBackButton").AddComponent<BackButton>();
Carscript car = null;
CubeLevel1 goal = null;
Host.Levels["Level1"] = () =>
{
    car = new GameObject("TruckBody") { tag = "TruckBody1" }.AddComponent<Carscript>();
    car.gameObject.AddComponent<Rigidbody>();
    car.gameObject.AddComponent<AudioSource>();
    car.gameObject.AddComponent<Collider>();
    car.truck = car.gameObject;
    car.SterrinViaTouch = false;
    car.GearRatio = new float[] { 4, 3, 2 };
    car.maxspeed = 20;
    car.maxsteer = 30;
    WheelCollider Wheel(string name)
    {
        var wheel = new GameObject(name).AddComponent<WheelCollider>();
        wheel.transform.parent = car.transform;
        wheel.rpm = 300;
        return wheel;
    }
    (car.FrontLeftWheel, car.FrontRightWheel) = (Wheel("FrontLeft"), Wheel("FrontRight"));
    (car.RearLeftWheel, car.RearRightWheel) = (Wheel("RearLeft"), Wheel("RearRight"));
    goal = new GameObject("Goal").AddComponent<CubeLevel1>();
};

void Frame(float deltaTime = 0.02f)
{
    var level = Application.loadedLevelName;
    Host.Step(deltaTime);
    if (Application.loadedLevelName != level) Console.WriteLine($"[{Time.time:F2} s] loaded {Application.loadedLevelName}");
}

void Buttons()
{
    Frame();
    Console.WriteLine("  buttons: " + string.Join(", ", Host.Controls.Where(c => c.kind == "Button").Select(c => c.text)));
}

void Press(string text)
{
    var rect = Host.Controls.First(c => c.text == text).rect;
    Console.WriteLine("> click " + text);
    Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
    Frame();
}

Host.Load("Splash");
Console.WriteLine("[0.00 s] Splash: the logo shows");
while (Application.loadedLevelName == "Splash") Frame(0.5f);
Buttons();
Press("StartGame");
Buttons();
Press("Level1");
Host.Axis("Vertical", 1);
Host.Axis("Horizontal", -0.5f);
Console.WriteLine("> hold Vertical 1, Horizontal -0.5");
for (var i = 0; i < 3; i++)
{
    Frame();
    Console.WriteLine($"  wheels: motor torque {car.FrontLeftWheel.motorTorque} {car.FrontRightWheel.motorTorque} " +
        $"{car.RearLeftWheel.motorTorque} {car.RearRightWheel.motorTorque}, steer angle {car.FrontLeftWheel.steerAngle} {car.FrontRightWheel.steerAngle}");
}
Console.WriteLine("> the truck (TruckBody1) enters the goal");
Host.Trigger(goal.gameObject, car.GetComponent<Collider>());
Frame();
Console.WriteLine($"  saved level1 = {PlayerPrefs.GetInt("level1", 1)}");
Console.WriteLine("> Escape");
Host.Key(KeyCode.Escape, true);
Frame();
Host.Key(KeyCode.Escape, false);
Buttons();
