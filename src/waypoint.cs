/*
 * Shows the waypoint.psd icon at this object's position in the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class waypoint : MonoBehaviour {

	public virtual void OnDrawGizmos ()
	{
		Gizmos.DrawIcon ( transform.position, "waypoint.psd");
	}
	
	public virtual void Main ()
	{
	
	}
}
