/*
 * Moves a wheel mesh each frame to the ground under its WheelCollider, or to full suspension
 * extension when the downward ray hits nothing; rotation is left alone.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelsOnBus : MonoBehaviour
{
	public WheelCollider CurrentwheelCollider;

	public Transform CurrentwheelMesh;

	public virtual void Update()
	{
		RaycastHit raycastHit;
		// The ray starts at the collider's transform position, not at its center offset.
		if (Physics.Raycast(this.CurrentwheelCollider.transform.position, -this.CurrentwheelCollider.transform.up, out raycastHit, this.CurrentwheelCollider.suspensionDistance + this.CurrentwheelCollider.radius))
		{
			this.CurrentwheelMesh.position = raycastHit.point + this.CurrentwheelCollider.transform.up * this.CurrentwheelCollider.radius;
		}
		else
		{
			this.CurrentwheelMesh.position = this.CurrentwheelCollider.transform.position - this.CurrentwheelCollider.transform.up * this.CurrentwheelCollider.suspensionDistance;
		}
	}
}
