/*
 * On a trigger contact with an object named FinishObject, shows the end screen and hides the fuel
 * bar, score, timer and controls.
 */
using UnityEngine;
[System.Serializable]
public class GameOverTrigger : MonoBehaviour {
	public GameObject scoreHolder;
	public bool gameOver;
	public GameObject gameOverMenu;
	public GameObject controlMenu;
	public GameObject guiTimeUi;
	public GameObject fuelGameObject;
	public GameObject gameOverTextObject;
	public GameObject levelOverTextObject;
	public GameObject gameOverFrameObject;
	public GameObject levelOverFrameObject;
	public float xPos;
	public float yPos;
	public GameObject pauseMenu;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;	
	}
	void OnTriggerEnter (Collider other) {
		// If car collides with finish line object
		if (other.gameObject.name == "FinishObject") {
			// The game-over panels appear only if the level-over text is not already active, so a
			// completed level is not replaced; the pause menu is hidden only in this branch.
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
