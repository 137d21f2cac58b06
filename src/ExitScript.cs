/*
 * Touch-driven exit button. A press swaps in the clicked image and plays a sound; a later release
 * quits the application.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitScript : MonoBehaviour
{
	public GUITexture exitButton;

	public GUITexture exitClickButton;

	private float xPos;

	private float yPos;

	public AudioClip impact;

	public bool clicked;

	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		// The inset starts 10% of the screen left of and below the texture's position and is 30%
		// wide and 20% tall. On 1280x720 this gives (-128, -72, 384, 144).
		exitButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.2f * yPos);
		exitClickButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.2f * yPos);
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && exitButton.HitTest(touch.position))
			{
				audio.PlayOneShot(impact);
				exitButton.enabled = false;
				exitClickButton.enabled = true;
				clicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && exitButton != null && clicked)
			{
				// The release does not need to be over the button; any touch that ends after a
				// press quits.
				exitButton.enabled = true;
				exitClickButton.enabled = false;
				Application.Quit();
			}
		}
	}
}
