/*
 * Drives a touch-operated selector that moves this object sideways in steps of 17 units, using
 * forward and backward buttons that each have a normal and a pressed image. Start sizes all four
 * textures from the screen size. Update first clamps the x position and then turns each new touch
 * on a button into one step. Save and Load keep the position in PlayerPrefs under the keys x, y
 * and z.
 */
using System;
using UnityEngine;

[Serializable]
public class LocGameMenuControl : MonoBehaviour
{
	public GUITexture forwardButton;

	public GUITexture forwardClickButton;

	public GUITexture backwardButton;

	public GUITexture backwardClickButton;

	private float xPos;

	private float yPos;

	public AudioClip impact;

	public virtual void Start()
	{
		// NeverSleep stops the device screen from dimming or sleeping while this menu is shown.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Screen size is read only once here, so the insets below do not follow a later change of
		// resolution or orientation.
		xPos = Screen.width;
		yPos = Screen.height;
		// pixelInset is a pixel offset from the texture's anchor. On a 1280x720 screen this gives
		// (-128, -72, 256, 144), a box centred on the anchor that covers a fifth of each
		// dimension.
		forwardButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.2f * xPos, 0.2f * yPos);
		forwardClickButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.2f * xPos, 0.2f * yPos);
		backwardButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.2f * xPos, 0.2f * yPos);
		backwardClickButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.2f * xPos, 0.2f * yPos);
	}

	public virtual void Update()
	{
		// Clamping runs before touches are read. A step that goes past the 0 to 51 range therefore
		// stays for the rest of this frame and is pulled back on the next one. Starting from 0,
		// the 17-unit steps reach 17, 34 and 51.
		float x = Mathf.Clamp(transform.position.x, 0f, 51f);
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			if (touches[i].phase == TouchPhase.Began && forwardButton.HitTest(touches[i].position))
			{
				audio.PlayOneShot(impact);
				forwardButton.enabled = false;
				forwardClickButton.enabled = true;
				transform.localPosition = transform.localPosition + new Vector3(17f, 0f, 0f);
			}
			else if (touches[i].phase == TouchPhase.Ended && forwardButton != null)
			{
				// A touch that ends anywhere on screen restores the normal image, not only one
				// that lifts over the button.
				forwardButton.enabled = true;
				forwardClickButton.enabled = false;
			}
			if (touches[i].phase == TouchPhase.Began && backwardButton.HitTest(touches[i].position))
			{
				audio.PlayOneShot(impact);
				backwardButton.enabled = false;
				backwardClickButton.enabled = true;
				transform.localPosition = transform.localPosition - new Vector3(17f, 0f, 0f);
			}
			else if (touches[i].phase == TouchPhase.Ended && backwardButton != null)
			{
				backwardButton.enabled = true;
				backwardClickButton.enabled = false;
			}
		}
	}

	public virtual void Save()
	{
		PlayerPrefs.SetFloat("x", transform.position.x);
		PlayerPrefs.SetFloat("y", transform.position.y);
		PlayerPrefs.SetFloat("z", transform.position.z);
	}

	public virtual void Load()
	{
		// The position is restored only when all three keys exist, as Save writes them. Otherwise
		// the object keeps its current place.
		if (PlayerPrefs.HasKey("x") && PlayerPrefs.HasKey("y") && PlayerPrefs.HasKey("z"))
		{
			transform.position = new Vector3(PlayerPrefs.GetFloat("x"), PlayerPrefs.GetFloat("y"), PlayerPrefs.GetFloat("z"));
		}
	}
}
