/*
 * On a trigger contact with an object named FinishObject, shows the level-complete screen and
 * hides score, timer and controls, but leaves the fuel bar object as it is.
 */
using UnityEngine;
[System.Serializable]
public class LevelCompleteTrigger : MonoBehaviour {
	public GameObject scoreHolder;
	public bool gameOver;
	public GameObject gameOverMenu;
	public GameObject controlMenu;
	public GameObject guiTimeUi;
	public GameObject gameOverTextObject;
	public GameObject levelOverTextObject;
	public float xPos;
	public float yPos;
	public GameObject gameOverFrameObject;
	public GameObject levelOverFrameObject;
	public GameObject pauseMenu;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;	
	}
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "FinishObject") {
			// If game over is already showing, it stays. The end checks in FuelBarScript,
			// GameOverTimer and GameOverTrigger likewise keep a level-over text that is already
			// active.
			if (gameOverTextObject.activeSelf==false) {
				gameOverTextObject.SetActive (false);
				gameOverFrameObject.SetActive (false);
				levelOverFrameObject.SetActive (true);
				levelOverTextObject.SetActive (true);
				pauseMenu.SetActive(false);
			} else {
				gameOverTextObject.SetActive (true);
				levelOverTextObject.SetActive (false);
				gameOverFrameObject.SetActive (true);
				levelOverFrameObject.SetActive (false);
			}
			scoreHolder.SetActive (false);
			guiTimeUi.SetActive (false);
			gameOverMenu.SetActive (true);
			controlMenu.SetActive (false);
		}
	}
}
