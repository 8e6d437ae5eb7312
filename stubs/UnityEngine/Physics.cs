// Stand-in for the Unity engine, not Unity itself: plain physics. Bodies move by their velocity each
// frame, forces change velocity by force / mass times the step, wheels stand on a ground plane at
// y = 0, and collisions and triggers are delivered by the host.
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

        public void AddRelativeForce(float x, float y, float z) => AddForce(transform.rotation * new Vector3(x, y, z));

        // Away from the centre, falling off to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            var away = transform.position - explosionPosition;
            if (away.magnitude <= explosionRadius)
                AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
        }

        // Also turns the body: the torque about the centre of mass goes into angularVelocity.
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            AddForce(force);
            var arm = position - (transform.position + transform.rotation * centerOfMass);
            angularVelocity += Vector3.Cross(arm, force) / mass * Time.deltaTime;
        }

        public Vector3 ClosestPointOnBounds(Vector3 position) => transform.position;

        // The host's part: one frame of motion.
        internal void Move(float dt)
        {
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt / Mathf.Deg2Rad, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public Vector3 ClosestPointOnBounds(Vector3 position) => transform.position;
    }

    public struct WheelHit
    {
        public Vector3 point;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public float rpm; // set by the host, as the engine's physics would
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };

        // Grounded while the wheel centre is within radius + suspensionDistance above the ground.
        public bool GetGroundHit(out WheelHit hit)
        {
            var centre = transform.position;
            hit = new WheelHit { point = new Vector3(centre.x, 0, centre.z) };
            return centre.y >= 0 && centre.y <= radius + suspensionDistance;
        }
    }

    public class CharacterController : Collider
    {
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    // Built by the host when it delivers a collision.
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public Vector3 relativeVelocity;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Host.Objects.SelectMany(g => g.components.OfType<Collider>())
                .Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
    }
}
