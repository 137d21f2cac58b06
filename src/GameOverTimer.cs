/*
 * Counts a level timer down from myTimer seconds and shows it as minutes and seconds. Once it
 * reaches 1 or less, it shows the end screen and hides the playing UI, and it repeats those calls
 * every frame after that.
 */
using UnityEngine;
[System.Serializable]
public class GameOverTimer : MonoBehaviour {
	public float myTimer = 50f;
	public GameObject guiTimeUi;
	public GameObject scoreHolder;
	float xPos;
	float yPos;
	string minSec;
	int minutes;
	int seconds;
	public GameObject gameOverMenu;
	public GameObject controlMenu;
	public GameObject fuelGameObject;
	public GameObject gameOverTextObject;
	public GameObject levelOverTextObject;
	public GameObject gameOverFrameObject;
	public GameObject levelOverFrameObject;
	public GameObject pauseMenu;
	// Use this for initialization
	void Start () {
		xPos = Screen.width;
		yPos = Screen.height;	
	}
	void OnGUI () {
		// The font size is a fixed 45, while the offset scales with the screen size.
		guiTimeUi.guiText.fontSize = 45;
		guiTimeUi.guiText.pixelOffset = new Vector2 (0.01f * xPos, -0.03f * yPos);
	}
	void Update () {
		if (myTimer > 1) {
			myTimer -= Time.deltaTime;
			// For myTimer 75.4: minutes is 1 and seconds is floor(15.4) = 15, shown as "1:15".
			minutes = Mathf.FloorToInt (myTimer / 60f);
			seconds = Mathf.FloorToInt (myTimer - minutes * 60);
			minSec = string.Format ("{0:0}:{1:00}", minutes, seconds);
			guiTimeUi.guiText.text = minSec;
		}
		if (myTimer <= 1) {
			Debug.Log ("Game Over");
			// Keeps the level-over panels if the level was already completed; otherwise it shows
			// game over and hides the pause menu.
			if (levelOverTextObject.activeSelf==false) {
				gameOverTextObject.SetActive (true);
				gameOverFrameObject.SetActive (true);
				levelOverFrameObject.SetActive (false);
				levelOverTextObject.SetActive (false);
				pauseMenu.SetActive(false);
			} else {
				gameOverTextObject.SetActive (false);
				levelOverTextObject.SetActive (true);
				gameOverFrameObject.SetActive (false);
				levelOverFrameObject.SetActive (true);
			}
			fuelGameObject.SetActive (false);
			scoreHolder.SetActive (false);
			guiTimeUi.SetActive (false);
			gameOverMenu.SetActive (true);
			controlMenu.SetActive (false);
		}
	}
}
