/*
 * Moves this object sideways in steps of 17 units on horizontal swipes, keeping world x within
 * 0..68. Update tracks one finger at a time by its fingerId. Once that finger moves farther than
 * minMovement from where it began, the gesture is classified by its larger axis and tracking is
 * dropped.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SwipeMenu : MonoBehaviour
{
	/// <summary>
	/// -1 means no finger is tracked; only a touch that begins while it is -1 becomes the swipe.
	/// </summary>
	public int SwipeID = -1;

	public float minMovement = 20f;

	public Vector3 temp;

	public bool swiping;

	public Vector2 StartPos;

	public float rotationAmount = 5f;

	public virtual void Update()
	{
		// The clamp runs before this frame's swipe, so a step past 0 or 68 stays until the next
		// Update.
		float clampedX = Mathf.Clamp(this.transform.position.x, 0f, 68f);
		Vector3 position = this.transform.position;
		position.x = clampedX;
		this.transform.position = position;
        foreach (Touch touch in Input.touches)
        {
            Vector2 touchPosition = touch.position;
            if (touch.phase == TouchPhase.Began && this.SwipeID == -1)
            {
                this.SwipeID = touch.fingerId;
                this.StartPos = touchPosition;
            }
            else if (touch.fingerId == this.SwipeID)
            {
                Vector2 delta = touchPosition - this.StartPos;
                if (touch.phase == TouchPhase.Moved && !(delta.magnitude <= this.minMovement))
                {
                    // Cleared on the first qualifying move, so one gesture yields at most one
                    // swipe.
                    this.SwipeID = -1;
                    if (!(Mathf.Abs(delta.x) <= Mathf.Abs(delta.y)))
                    {
                        if (delta.x <= 0f)
                        {
                            // swiping is set here; waitalittle clears it a second later.
                            this.swiping = true;
                            Debug.Log("Swipe Left Found");
                            // Subtracting -17 adds 17 to local x, so a left swipe from x 17 moves
                            // the object to 34.
                            this.transform.localPosition = this.transform.localPosition - new Vector3(-17f, 0f, 0f);
                        }
                        else
                        {
                            this.swiping = true;
                            Debug.Log("Swipe Right Found");
                            this.transform.localPosition = this.transform.localPosition - new Vector3(17f, 0f, 0f);
                        }
                        // Started for both sideways directions; vertical swipes only log.
                        this.StartCoroutine(this.waitalittle());
                    }
                    else if (delta.y <= 0f)
                    {
                        Debug.Log("Swipe Down Found");
                    }
                    else
                    {
                        Debug.Log("Swipe Up Found");
                    }
                }
                else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
                {
                    this.SwipeID = -1;
                }
            }
        }
	}

	/// <summary>
	/// Clears swiping one second after a sideways swipe starts it.
	/// </summary>
	public virtual IEnumerator waitalittle()
	{
		yield return new WaitForSeconds(1f);
		this.swiping = false;
	}
}
