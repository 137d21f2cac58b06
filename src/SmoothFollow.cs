using System;
using UnityEngine;

[Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public GameObject player;

	public float smoothTime;

	public bool cameraFollowX;

	public bool cameraFollowY;

	public bool cameraFollowHeight;

	public float cameraHeight;

	public Vector2 velocity;

	public Transform thisTransform;

	public Transform cameraTargetTransform;

	public float threshold;

	public float fraction;

	/// <summary>
	/// Of these defaults, only threshold and fraction are read by Update; the others have no effect
	/// here.
	/// </summary>
	public SmoothFollow()
	{
		this.smoothTime = 0.1f;
		this.cameraFollowX = true;
		this.cameraFollowY = true;
		this.cameraFollowHeight = true;
		this.cameraHeight = 2.5f;
		this.threshold = 0.5f;
		this.fraction = 0.7f;
	}

	public virtual void Start()
	{
		this.thisTransform = this.transform;
		this.cameraTargetTransform = this.target;
	}

	public virtual void Update()
	{
		// Moves only when the target is more than threshold (0.5) away on that axis, giving a dead
		// zone.
		if (this.cameraFollowX && !(Mathf.Abs(this.target.position.x - this.thisTransform.position.x) <= this.threshold))
		{
			this.transform.position = new Vector3(this.target.position.x - ((this.target.position.x - this.transform.position.x) * this.fraction), this.transform.position.y, this.transform.position.z);
		}
		if (this.cameraFollowY && !(Mathf.Abs(this.target.position.y - this.thisTransform.position.y) <= this.threshold))
		{
			this.transform.position = new Vector3(this.transform.position.x, this.target.position.y - ((this.target.position.y - this.transform.position.y) * this.fraction), this.transform.position.z);
		}
	}
}
