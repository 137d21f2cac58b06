/*
 * Runs the options screen, which has a back button and two toggles. One toggle is for the minimap
 * setting stored as MMStatus and the other is for sound stored as SOUND, and each is kept in
 * PlayerPrefs as the string ON or OFF. Start lays out every texture from the screen size and shows
 * the On or Off image that matches each stored value. In Update, a press on a button sets its flag
 * and a later touch end acts on it. The back button then returns to MainMenu, and each toggle
 * flips its stored value and swaps which image is active.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsMenu : MonoBehaviour
{
	public GUITexture mainMenuBackground;

	private float xPos;

	private float yPos;

	public GUITexture backButton;

	public GUITexture backClickButton;

	public GUITexture OnMapButton;

	public GUITexture OffMapButton;

	public GUITexture OnSoundButton;

	public GUITexture OffSoundButton;

	public GUITexture OptionMenu;

	public GUITexture MiniMapMenu;

	public GUITexture SoundMenu;

	public AudioClip impact;

	/// <summary>
	/// Set when a press starts on the back button; any touch end after that loads MainMenu.
	/// </summary>
	public bool clicked;

	/// <summary>
	/// Arms the minimap toggle between the press and the touch end that flips it.
	/// </summary>
	public bool clicked1;

	/// <summary>
	/// Arms the sound toggle in the same way.
	/// </summary>
	public bool clicked2;

	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		// The background inset spans the full screen width and height, centred on its anchor. On
		// 1280x720 it is (-640, -360, 1280, 720).
		mainMenuBackground.pixelInset = new Rect(-0.5f * xPos, -0.5f * yPos, 1f * xPos, 1f * yPos);
		backButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.15f * xPos, 0.2f * yPos);
		backClickButton.pixelInset = new Rect(-0.1f * xPos, -0.1f * yPos, 0.15f * xPos, 0.2f * yPos);
		OnMapButton.pixelInset = new Rect(0.05f * xPos, -0.1f * yPos, 0.22f * xPos, 0.35f * yPos);
		OffMapButton.pixelInset = new Rect(0.05f * xPos, -0.1f * yPos, 0.22f * xPos, 0.35f * yPos);
		OptionMenu.pixelInset = new Rect(-0.16f * xPos, 0.1f * yPos, 0.35f * xPos, 0.5f * yPos);
		OnSoundButton.pixelInset = new Rect(0.05f * xPos, -0.35f * yPos, 0.22f * xPos, 0.35f * yPos);
		OffSoundButton.pixelInset = new Rect(0.05f * xPos, -0.35f * yPos, 0.22f * xPos, 0.35f * yPos);
		MiniMapMenu.pixelInset = new Rect(-0.3f * xPos, -0.15f * yPos, 0.3f * xPos, 0.45f * yPos);
		SoundMenu.pixelInset = new Rect(-0.3f * xPos, -0.4f * yPos, 0.3f * xPos, 0.45f * yPos);
		// Any stored value other than ON falls through to OFF below, including a missing key.
		// After Start, MMStatus therefore always holds ON or OFF, and exactly one of the two
		// images is active.
		if (PlayerPrefs.GetString("MMStatus") == "OFF")
		{
			PlayerPrefs.SetString("MMStatus", "OFF");
			OffMapButton.gameObject.SetActive(true);
			OnMapButton.gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetString("MMStatus") == "ON")
		{
			PlayerPrefs.SetString("MMStatus", "ON");
			OffMapButton.gameObject.SetActive(false);
			OnMapButton.gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetString("MMStatus", "OFF");
			OffMapButton.gameObject.SetActive(true);
			OnMapButton.gameObject.SetActive(false);
		}
		// SOUND is normalised the same way. Here Start changes only which button image shows, not
		// whether audio plays.
		if (PlayerPrefs.GetString("SOUND") == "OFF")
		{
			PlayerPrefs.SetString("SOUND", "OFF");
			OffSoundButton.gameObject.SetActive(true);
			OnSoundButton.gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetString("SOUND") == "ON")
		{
			PlayerPrefs.SetString("SOUND", "ON");
			OffSoundButton.gameObject.SetActive(false);
			OnSoundButton.gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetString("SOUND", "OFF");
			OffSoundButton.gameObject.SetActive(true);
			OnSoundButton.gameObject.SetActive(false);
		}
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && backButton.HitTest(touch.position))
			{
				audio.PlayOneShot(impact);
				backButton.enabled = false;
				backClickButton.enabled = true;
				clicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && backButton != null && clicked)
			{
				backButton.enabled = true;
				backClickButton.enabled = false;
				Application.LoadLevel("MainMenu");
			}
			// The press only arms the toggle. The change happens when a touch ends, wherever that
			// touch lifts.
			if (touch.phase == TouchPhase.Began && OffMapButton.HitTest(touch.position))
			{
				clicked1 = true;
			}
			else if (touch.phase == TouchPhase.Ended && OffMapButton != null && clicked1)
			{
				audio.PlayOneShot(impact);
				// Neither branch runs for a value other than ON or OFF, but Start has already made
				// MMStatus one of the two.
				if (PlayerPrefs.GetString("MMStatus") == "OFF")
				{
					PlayerPrefs.SetString("MMStatus", "ON");
					OffMapButton.gameObject.SetActive(false);
					OnMapButton.gameObject.SetActive(true);
				}
				else if (PlayerPrefs.GetString("MMStatus") == "ON")
				{
					PlayerPrefs.SetString("MMStatus", "OFF");
					OffMapButton.gameObject.SetActive(true);
					OnMapButton.gameObject.SetActive(false);
				}
				// Clearing the flag makes each press toggle only once; without it, every later
				// touch end would flip the setting again.
				clicked1 = false;
			}
			if (touch.phase == TouchPhase.Began && OffSoundButton.HitTest(touch.position))
			{
				clicked2 = true;
			}
			else if (touch.phase == TouchPhase.Ended && OffSoundButton != null && clicked2)
			{
				audio.PlayOneShot(impact);
				// The same ON/OFF flip applies to SOUND, and the global listener follows the new
				// value.
				if (PlayerPrefs.GetString("SOUND") == "OFF")
				{
					PlayerPrefs.SetString("SOUND", "ON");
					OffSoundButton.gameObject.SetActive(false);
					OnSoundButton.gameObject.SetActive(true);
					// The listener plays when SOUND becomes "ON" and is paused when it becomes "OFF".
					AudioListener.pause = false;
				}
				else if (PlayerPrefs.GetString("SOUND") == "ON")
				{
					PlayerPrefs.SetString("SOUND", "OFF");
					OffSoundButton.gameObject.SetActive(true);
					OnSoundButton.gameObject.SetActive(false);
					AudioListener.pause = true;
				}
				// Cleared for the same reason as the minimap flag, so one press gives one flip.
				clicked2 = false;
			}
		}
	}
}
