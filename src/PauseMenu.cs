/*
 * Handles pausing during play. An exit button on the control overlay opens a pause panel, whose
 * Main, Retry, Settings and Close buttons then act. Start finds both panels by name and shows only
 * the controls. Update checks every touch against each button: a press arms a flag and shows the
 * pressed image, and a later touch end performs the action. Only the buttons of the currently
 * active panel respond. Opening the panel sets Time.timeScale to 0, and Main, Retry and Close each
 * set it back to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
	public GUITexture MainButton;

	public GUITexture MainClickButton;

	public GUITexture RetryButton;

	public GUITexture RetryClickButton;

	public GUITexture SettingsButton;

	public GUITexture SettingsClickButton;

	public GUITexture CloseButton;

	public GUITexture CloseClickButton;

	public GUITexture exitButton;

	public GUITexture exitButtonClick;

	public bool exitTouch;

	private float xPos;

	private float yPos;

	public AudioClip impact;

	public bool Mainclicked;

	public bool Retryclicked;

	public bool Settingsclicked;

	public bool Closeclicked;

	public GameObject pauseMenu;

	public GameObject controlMenu;

	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		// The four panel buttons share a width of 0.12 of the screen width, with left edges at
		// -0.13, -0.01, 0.11 and 0.23 of it. On a 1280-pixel-wide screen these edges fall about
		// -166, -13, 141 and 294 pixels from their anchors.
		MainButton.pixelInset = new Rect(-0.13f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		MainClickButton.pixelInset = new Rect(-0.13f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		RetryButton.pixelInset = new Rect(-0.01f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		RetryClickButton.pixelInset = new Rect(-0.01f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		SettingsButton.pixelInset = new Rect(0.11f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		SettingsClickButton.pixelInset = new Rect(0.11f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		CloseButton.pixelInset = new Rect(0.23f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		CloseClickButton.pixelInset = new Rect(0.23f * xPos, -0.1f * yPos, 0.12f * xPos, 0.18f * yPos);
		exitButton.pixelInset = new Rect(0.07f * xPos, -0.03f * yPos, 0.1f * xPos, 0.15f * yPos);
		exitButtonClick.pixelInset = new Rect(0.07f * xPos, -0.03f * yPos, 0.1f * xPos, 0.15f * yPos);
		// These lookups replace whatever was assigned in the Inspector. GameObject.Find skips
		// inactive objects, so both panels must be active when Start runs; the pause panel is
		// hidden straight after.
		pauseMenu = GameObject.Find("PauseMenu");
		controlMenu = GameObject.Find("GUIElements");
		pauseMenu.SetActive(false);
		controlMenu.SetActive(true);
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			// activeSelf gates every panel button, so touches on them are ignored while the panel
			// is hidden.
			if (touch.phase == TouchPhase.Began && MainButton.HitTest(touch.position) && pauseMenu.activeSelf)
			{
				audio.PlayOneShot(impact);
				MainButton.enabled = false;
				MainClickButton.enabled = true;
				Mainclicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && MainButton != null && Mainclicked && pauseMenu.activeSelf)
			{
				MainButton.enabled = true;
				MainClickButton.enabled = false;
				// Time.timeScale is global and stays at 0 across a scene load, so it is reset
				// here. The lines after LoadLevel still run in this frame.
				Application.LoadLevel("SelectLocationMenu");
				FuelBarScript.health = 1.02f;
				Mainclicked = false;
				Time.timeScale = 1f;
			}
			if (touch.phase == TouchPhase.Began && RetryButton.HitTest(touch.position) && pauseMenu.activeSelf)
			{
				audio.PlayOneShot(impact);
				RetryButton.enabled = false;
				RetryClickButton.enabled = true;
				Retryclicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && RetryButton != null && Retryclicked && pauseMenu.activeSelf)
			{
				RetryButton.enabled = true;
				RetryClickButton.enabled = false;
				// Reloads the scene whose build index is stored under Location; a missing key
				// gives index 0.
				Application.LoadLevel(PlayerPrefs.GetInt("Location"));
				FuelBarScript.health = 1.02f;
				Retryclicked = false;
				Time.timeScale = 1f;
			}
			if (touch.phase == TouchPhase.Began && SettingsButton.HitTest(touch.position) && pauseMenu.activeSelf)
			{
				audio.PlayOneShot(impact);
				SettingsButton.enabled = false;
				SettingsClickButton.enabled = true;
				Settingsclicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && SettingsButton != null && Settingsclicked && pauseMenu.activeSelf)
			{
				SettingsButton.enabled = true;
				SettingsClickButton.enabled = false;
				Settingsclicked = false;
			}
			if (touch.phase == TouchPhase.Began && CloseButton.HitTest(touch.position) && pauseMenu.activeSelf)
			{
				audio.PlayOneShot(impact);
				CloseButton.enabled = false;
				CloseClickButton.enabled = true;
				Closeclicked = true;
			}
			else if (touch.phase == TouchPhase.Ended && CloseButton != null && Closeclicked && pauseMenu.activeSelf)
			{
				CloseButton.enabled = true;
				CloseClickButton.enabled = false;
				// Reverses what the exit button did: the controls come back on, the panel goes
				// off, and time runs again.
				controlMenu.SetActive(true);
				pauseMenu.SetActive(false);
				Closeclicked = false;
				Time.timeScale = 1f;
			}
			// This is gated on the control overlay rather than the panel, so the exit button can
			// open the panel only while the controls are shown.
			if (touch.phase == TouchPhase.Began && exitButton.HitTest(touch.position) && controlMenu.activeSelf)
			{
				exitButton.enabled = false;
				exitButtonClick.enabled = true;
				exitTouch = true;
				audio.PlayOneShot(impact);
			}
			else if (touch.phase == TouchPhase.Ended && exitButton != null && exitTouch && controlMenu.activeSelf)
			{
				exitButton.enabled = true;
				exitButtonClick.enabled = false;
				exitTouch = false;
				controlMenu.SetActive(false);
				pauseMenu.SetActive(true);
				// With timeScale at 0, time-scaled movement stops, but Update and touch input keep
				// running, so these menu buttons still respond.
				Time.timeScale = 0f;
			}
		}
	}
}
