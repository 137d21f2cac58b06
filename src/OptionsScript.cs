/*
 * Shows a single options button. A press swaps in its pressed image and arms it, and a later touch
 * end anywhere loads the Options scene.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsScript : MonoBehaviour
{
	public GUITexture optionsButton;

	public GUITexture optionsClickButton;

	private float xPos;

	private float yPos;

	public AudioClip impact;

	public bool clicked;

	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		// On 1280x720 both insets are (-128, -72, 384, 144). The box is wider than it is tall and
		// reaches further right of the anchor than left.
		optionsButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.2f * yPos);
		optionsClickButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.2f * yPos);
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && optionsButton.HitTest(touch.position))
			{
				audio.PlayOneShot(impact);
				optionsButton.enabled = false;
				optionsClickButton.enabled = true;
				clicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && optionsButton != null && clicked)
			{
				optionsButton.enabled = true;
				optionsClickButton.enabled = false;
				Application.LoadLevel("Options");
			}
		}
	}
}
