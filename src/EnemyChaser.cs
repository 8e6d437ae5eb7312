/*
 * Moves a rigidbody along a list of waypoints and chases a player who comes within 10 units.
 * Update advances the waypoint index on arrival; otherwise it sets velocity toward either the
 * player or the waypoint and turns with a damped slerp. Chasing and turning only happen while the
 * index is inside the array. At the end of the list, loop sends it back to the first entry;
 * otherwise it stops.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyChaser : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] waypoint;
    public float speed = 20f;
    public bool  loop = true;
    public float rotationDamping = 6f;
    public UnityEngine.Transform player;
    public int MaxTurnAngle= 180;
    private float nextFireTime;
    public bool  lookAtWay = true;
    private int currentWaypoint = 0;

    public virtual void Awake()
    {
        // The first entry is replaced by this object's own transform, so the array needs at least
        // one slot. Since the distance to itself is 0, that entry is passed on the first frame.
        this.waypoint[0] = this.transform;
    }

    public virtual void start()
    {
    }

    public virtual void Update()
    {
        // Pitch is zeroed each frame, so slerping toward a higher or lower target cannot tip the
        // body forward or back.
        UnityEngine.Vector3 rotation = this.transform.eulerAngles;
        rotation.x = 0;
        this.transform.eulerAngles = rotation;
        if (this.currentWaypoint < this.waypoint.Length)
        {
            this.animation.CrossFade("walk");
            UnityEngine.Vector3 waypointPosition = this.waypoint[this.currentWaypoint].position;
            UnityEngine.Vector3 toWaypoint = waypointPosition - this.transform.position;
            UnityEngine.Vector3 toPlayer = this.player.position - this.transform.position;
            // Arrival radius is 1 unit. The index moves on, and the new target is used on the next
            // frame.
            if ((toWaypoint.magnitude < 1))
            {
                this.currentWaypoint++;
            }
            else
            {
                // With the player inside 10 units, velocity points at the player at full speed; at
                // 7 units with speed 20, that is 20 units/s toward the player. Inside 5 units,
                // velocity is zeroed but the turn toward the player still runs.
                if ((toPlayer.magnitude < 10))
                {
                    this.animation.CrossFade("attack");
                    this.rigidbody.velocity = toPlayer.normalized * this.speed;
                    this.lookAtWay = false;
                    this.lookAtPlayer();
                    if ((toPlayer.magnitude < 5))
                    {
                        this.rigidbody.velocity = Vector3.zero;
                    }
                }
                else
                {
                    // lookAtWay has to be set true again here, or lookatwaypoint would skip the
                    // turn.
                    this.lookAtWay = true;
                    this.rigidbody.velocity = toWaypoint.normalized * this.speed;
                    this.lookatwaypoint();
                }
            }
        }
        else
        {
            if (this.loop)
            {
                // Index 0 is this object's own transform, so the next frame passes it at once and
                // heads for index 1.
                this.currentWaypoint = 0;
            }
            else
            {
                this.rigidbody.velocity = Vector3.zero;
            }
        }
    }

    public virtual void lookatwaypoint()
    {
        if (this.lookAtWay)
        {
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(this.waypoint[this.currentWaypoint].position - this.transform.position);
            // The slerp factor is deltaTime * rotationDamping: at 60 fps with damping 6 that is
            // 0.1, so each frame covers a tenth of the remaining angle.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, Time.deltaTime * this.rotationDamping);
        }
    }

    public virtual void lookAtPlayer()
    {
        UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(this.player.position - this.transform.position);
        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, Time.deltaTime * this.rotationDamping);
    }

    public virtual void OnTriggerEnter()
    {
    }

    /// <summary>
    /// Sets all animations to loop, puts attack and walk on layer -1 and stops playback; the
    /// CrossFade calls in Update start them again.
    /// </summary>
    public virtual void Main()
    {
        this.animation.wrapMode = UnityEngine.WrapMode.Loop;
        this.animation["attack"].layer = -1;
        this.animation["walk"].layer = -1;
        this.animation.Stop();
    }
}
