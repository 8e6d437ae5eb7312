/*
 * Moves a rigidbody through a list of waypoints at a fixed speed, turning toward the current one
 * each frame. At the end of the list it either starts over or stops.
 */
using System;
using UnityEngine;


[Serializable]
public class SimpleWaypointMover : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] waypoint;
    public float speed = 20f;
    public bool  loop = true;
    public float rotationDamping = 6f;
    private int currentWaypoint = 0;

    public virtual void Awake()
    {
        // Entry 0 becomes this object's own transform. It is at distance 0, so it is passed on the
        // first frame.
        this.waypoint[0] = this.transform;
    }

    public virtual void Update()
    {
        if (this.currentWaypoint < this.waypoint.Length)
        {
            UnityEngine.Vector3 waypointPosition = this.waypoint[this.currentWaypoint].position;
            UnityEngine.Vector3 toWaypoint = waypointPosition - this.transform.position;
            // Within 1 unit the index advances. No velocity is set on that frame, so the previous
            // velocity carries on.
            if ((toWaypoint.magnitude < 1))
            {
                this.currentWaypoint++;
            }
            else
            {
                // Velocity has the same magnitude whatever the distance: 5 units away or 50, it is
                // speed units/s along the direction.
                this.rigidbody.velocity = toWaypoint.normalized * this.speed;
            }
        }
        else
        {
            if (this.loop)
            {
                this.currentWaypoint = 0;
            }
            else
            {
                this.rigidbody.velocity = Vector3.zero;
            }
        }
        this.animat();
    }

    public virtual void animat()
    {
        // Once the index passes the end in this frame there is no target to turn toward, and
        // indexing the array would be out of range.
        if (this.currentWaypoint >= this.waypoint.Length)
        {
            return;
        }
        UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(this.waypoint[this.currentWaypoint].position - this.transform.position);
        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, Time.deltaTime * this.rotationDamping);
    }
}
