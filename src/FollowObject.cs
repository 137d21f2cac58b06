/*
 * Eases this object each frame toward the target's position plus fixed offsets, smoothing x and y
 * separately after other updates have run. Horizontal following stops once x reaches a limit, and
 * vertical following stops once y falls to a lower limit.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowObject : MonoBehaviour
{
    public Transform target;
    public float smoothTime = 0.3f;
    public float xOffset = 1f;
    public float yOffset = 1f;

    private Transform thisTransform;
    /// <summary>
    /// Holds SmoothDamp's per-axis speed between frames, so easing continues from frame to frame.
    /// </summary>
    private Vector2   velocity;

    public virtual void Start()
    {
        this.thisTransform = this.transform;
    }

    public virtual void LateUpdate()
    {
        if (!(this.thisTransform.position.x >= 4780))
        {
            // Smooth time scales with frame time: at 0.016 s and 0.3 it is 0.0048 s, so it nearly
            // snaps.
            float x = Mathf.SmoothDamp(this.thisTransform.position.x, this.target.position.x + this.xOffset, ref this.velocity.x, Time.deltaTime * this.smoothTime);
            // Position is a struct copy, so the change is written back.
            Vector3 position = this.thisTransform.position;
            position.x = x;
            this.thisTransform.position = position;
        }

        if (!(this.thisTransform.position.y <= -300))
        {
            float y = Mathf.SmoothDamp(this.thisTransform.position.y, this.target.position.y + this.yOffset, ref this.velocity.y, Time.deltaTime * this.smoothTime);
            Vector3 position = this.thisTransform.position;
            position.y = y;
            this.thisTransform.position = position;
        }
    }
}
