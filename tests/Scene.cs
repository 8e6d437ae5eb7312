using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its objects as a level would hold them, on a fresh host.
public abstract class Scene
{
    protected Scene() => Host.Reset();

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static Collider Body(string name, string tag = "Untagged")
    {
        var body = Add<Collider>(name);
        body.gameObject.tag = tag;
        return body;
    }

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

    protected static string[] Buttons() => Host.Controls.FindAll(c => c.kind == "Button").ConvertAll(c => c.text).ToArray();

    // The truck as its level joins it: rigidbody, engine sound and four wheels under one object.
    protected static Carscript Truck()
    {
        var car = Add<Carscript>("TruckBody");
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<AudioSource>();
        car.truck = car.gameObject;
        car.GearRatio = new float[] { 4, 3, 2 };
        car.maxspeed = 20;
        car.maxsteer = 30;
        car.FrontLeftWheel = Wheel(car, "FrontLeft");
        car.FrontRightWheel = Wheel(car, "FrontRight");
        car.RearLeftWheel = Wheel(car, "RearLeft");
        car.RearRightWheel = Wheel(car, "RearRight");
        return car;
    }

    protected static WheelCollider Wheel(Component body, string name, float rpm = 300)
    {
        var wheel = Add<WheelCollider>(name);
        wheel.transform.parent = body.transform;
        wheel.rpm = rpm;
        return wheel;
    }
}

// Receives the messages that the scripts send to whatever lies in their way.
public class Probe : MonoBehaviour
{
    public float damage, speed;

    void ApplyDamage(float hitPoints) => damage += hitPoints;

    void SetCurrentSpeed(float currentSpeed) => speed = currentSpeed;
}
