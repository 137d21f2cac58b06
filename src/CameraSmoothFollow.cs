/*
 * Eases this camera each frame toward the position where the target appears at viewport point
 * (xOffset, yOffset), using SmoothDamp with dampTime as the rough settling time.
 */
using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour
{
    public float dampTime = 0.3f;
    private Vector3 velocity = Vector3.zero;
    public Transform target;
    
    public float xOffset = 1;
    public float yOffset = 1;
    
    
    // Update is called once per frame
    void Update()
    {
		if (target)
		{
            Vector3 point = camera.WorldToViewportPoint(target.position);
            // This is the gap between the target and the world point now under that viewport spot,
            // at the target's depth; the defaults of 1 put the target at the top-right corner.
            Vector3 deltaPosition = target.position - camera.ViewportToWorldPoint(new Vector3(xOffset, yOffset, point.z));
            Vector3 destination = transform.position + deltaPosition;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
    }
}
