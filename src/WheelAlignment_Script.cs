/*
 * Places and turns a wheel model to follow a WheelCollider each frame. It sets the wheel on the
 * ground under the collider's center, or at full suspension extension when nothing is hit.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	public GameObject SlipPrefab;

	public float RotationValue;

	public virtual void Update()
	{
		RaycastHit raycastHit;
		Vector3 wheelCenter = this.CorrespondingCollider.transform.TransformPoint(this.CorrespondingCollider.center);
		if (Physics.Raycast(wheelCenter, -this.CorrespondingCollider.transform.up, out raycastHit, this.CorrespondingCollider.suspensionDistance + this.CorrespondingCollider.radius))
		{
			this.transform.position = raycastHit.point + this.CorrespondingCollider.transform.up * this.CorrespondingCollider.radius;
		}
		else
		{
			this.transform.position = wheelCenter - this.CorrespondingCollider.transform.up * this.CorrespondingCollider.suspensionDistance;
		}
		this.transform.rotation = this.CorrespondingCollider.transform.rotation * Quaternion.Euler(this.RotationValue, this.CorrespondingCollider.steerAngle, 0f);
		// rpm times 6 is degrees per second (360/60); at 100 rpm and 0.02 s per frame the wheel
		// turns 12 degrees.
		this.RotationValue += this.CorrespondingCollider.rpm * 6 * Time.deltaTime;
	}
}
