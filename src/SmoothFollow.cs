/*
 * Pulls this object toward target on x and y each frame, leaving z alone. Start caches this
 * object's transform, which Update reads, so it must run first. Each axis moves only when its gap
 * exceeds threshold.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public GameObject player;

	/// <summary>
	/// Not read by Update, nor are cameraFollowHeight and cameraHeight.
	/// </summary>
	public float smoothTime = 0.1f;

	public bool cameraFollowX = true;

	public bool cameraFollowY = true;

	public bool cameraFollowHeight = true;

	public float cameraHeight = 2.5f;

	public Vector2 velocity;

	public Transform thisTransform;

	public Transform cameraTargetTransform;

	public float threshold = 0.5f;

	public float fraction = 0.7f;

	public virtual void Start()
	{
		this.thisTransform = this.transform;
		this.cameraTargetTransform = this.target;
	}

	public virtual void Update()
	{
		if (this.cameraFollowX && !(Mathf.Abs(this.target.position.x - this.thisTransform.position.x) <= this.threshold))
		{
			// Example: target x 10, object x 0, fraction 0.7 gives 10 - 10*0.7 = 3, closing 30% of
			// the gap this frame regardless of deltaTime.
			this.transform.position = new Vector3(this.target.position.x - ((this.target.position.x - this.transform.position.x) * this.fraction), this.transform.position.y, this.transform.position.z);
		}
		if (this.cameraFollowY && !(Mathf.Abs(this.target.position.y - this.thisTransform.position.y) <= this.threshold))
		{
			this.transform.position = new Vector3(this.transform.position.x, this.target.position.y - ((this.target.position.y - this.transform.position.y) * this.fraction), this.transform.position.z);
		}
	}
}
