/*
 * Keeps a camera behind a target at a fixed horizontal distance. It eases yaw and height toward
 * the target's values and then aims at the target. Running in LateUpdate means the target has
 * already moved this frame.
 */
using System;

[Serializable]
public class SmoothFolloww : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform target;
	public float distance = 10;
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	public float wantedRotationAngle;
	public float currentRotationAngle;
	public float wantedHeight;
	public float currentHeight;
	public UnityEngine.Quaternion currentRotation;
	public int YawOffset = 110;
	public SmoothFolloww() {}
	public virtual void LateUpdate() {
		// With no target assigned, the camera stays where it is.
		if (!target) return ;
		// YawOffset rotates the desired viewing direction away from the target's heading by that
		// many degrees.
		wantedRotationAngle = target.eulerAngles.y - YawOffset;
		wantedHeight = target.position.y + height;
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		// The lerp fraction is damping times deltaTime, so larger damping closes the gap faster.
		// Example: 3 * 0.02 covers 6% of the remaining angle per frame.
		currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * UnityEngine.Time.deltaTime);
		currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, heightDamping * UnityEngine.Time.deltaTime);
		currentRotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// Steps back by distance along the eased yaw. The height is then overwritten with the
		// eased height, not derived from the rotation.
		transform.position -= currentRotation * UnityEngine.Vector3.forward * distance;
		var position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}
}
