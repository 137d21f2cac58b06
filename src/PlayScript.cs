/*
 * Runs the main menu's three buttons: Play loads SelectCarMenu, Options loads Options and Exit
 * quits the application. Start sizes each button, its pressed image and a full-screen background
 * from the screen size. In Update, a touch starting on a button arms it and shows the pressed
 * image, and a touch that later ends anywhere performs its action.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayScript : MonoBehaviour
{
	public GUITexture playButton;

	public GUITexture playClickButton;

	public GUITexture mainMenuBackground;

	public GUITexture optionsButton;

	public GUITexture optionsClickButton;

	public GUITexture exitButton;

	public GUITexture exitClickButton;

	private float xPos;

	private float yPos;

	public AudioClip impact;

	public bool clicked;

	public bool clicked1;

	public bool clicked2;

	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		// Play and Options get identical insets. pixelInset is measured from each texture's own
		// anchor, so the two appear apart only if their transforms differ. Exit's box starts 0.1
		// rather than 0.2 of the screen height below its anchor.
		playButton.pixelInset = new Rect(-0.1f * xPos, -0.2f * yPos, 0.3f * xPos, 0.25f * yPos);
		playClickButton.pixelInset = new Rect(-0.1f * xPos, -0.2f * yPos, 0.3f * xPos, 0.25f * yPos);
		optionsButton.pixelInset = new Rect(-0.1f * xPos, -0.2f * yPos, 0.3f * xPos, 0.25f * yPos);
		optionsClickButton.pixelInset = new Rect(-0.1f * xPos, -0.2f * yPos, 0.3f * xPos, 0.25f * yPos);
		exitButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.25f * yPos);
		exitClickButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.25f * yPos);
		// This box covers the screen exactly when the background's anchor sits at the viewport
		// centre.
		mainMenuBackground.pixelInset = new Rect(-0.5f * xPos, -0.5f * yPos, 1f * xPos, 1f * yPos);
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			// Each button is checked on its own for every touch, so one touch can arm more than
			// one button if their boxes overlap.
			if (touch.phase == TouchPhase.Began && playButton.HitTest(touch.position))
			{
				audio.PlayOneShot(impact);
				playButton.enabled = false;
				playClickButton.enabled = true;
				clicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && playButton != null && clicked)
			{
				playButton.enabled = true;
				playClickButton.enabled = false;
				Application.LoadLevel("SelectCarMenu");
			}
			if (touch.phase == TouchPhase.Began && optionsButton.HitTest(touch.position))
			{
				audio.PlayOneShot(impact);
				optionsButton.enabled = false;
				optionsClickButton.enabled = true;
				clicked1 = true;
			}
			else if (touch.phase == TouchPhase.Ended && optionsButton != null && clicked1)
			{
				optionsButton.enabled = true;
				optionsClickButton.enabled = false;
				Application.LoadLevel("Options");
			}
			if (touch.phase == TouchPhase.Began && exitButton.HitTest(touch.position))
			{
				audio.PlayOneShot(impact);
				exitButton.enabled = false;
				exitClickButton.enabled = true;
				clicked2 = true;
			}
			else if (touch.phase == TouchPhase.Ended && exitButton != null && clicked2)
			{
				exitButton.enabled = true;
				exitClickButton.enabled = false;
				// Application.Quit has no effect in the editor, so this branch only does anything
				// in a built player.
				Application.Quit();
			}
		}
	}
}
