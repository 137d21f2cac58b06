/*
 * Drains a shared fuel level, draws a bar that shrinks with it, flashes a low-fuel warning and
 * shows the end screen when fuel runs low. FixedUpdate works only while function_lock is clear: it
 * sets the lock and starts ReduceHealth, which drains one step and clears the lock three seconds
 * later. Draining, the end check and blinking therefore advance about once every three seconds.
 */
using UnityEngine;
[System.Serializable]
public class FuelBarScript : MonoBehaviour {
	public GUITexture emptyHealth;
	public GUITexture frameHealth;
	public GUITexture healthTex;
	public GUITexture lowFuelTex;
	[System.NonSerialized]
	public static float health = 1.02f;
	float xPos;
	float yPos;
	public GameObject fuelGameObject;
	public GameObject scoreUIObject;
	public GameObject gameOverTextObject;
	public GameObject levelOverTextObject;
	public GameObject gameOverMenu;
	public GameObject controlMenu;
	public GameObject guiTimeUi;
	public bool function_lock;
	public GameObject gameOverFrameObject;
	public GameObject levelOverFrameObject;
	bool blink;
	int counter;
	int blinkSpeed = 2;
	public AudioClip impact;
	public GameObject pauseMenu;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		fuelGameObject.SetActive (true);	
		
		// Dashboard 
		emptyHealth = GameObject.Find ("FuelBarRed").guiTexture;
		frameHealth = GameObject.Find ("FuelBarGui").guiTexture;
		healthTex = GameObject.Find ("FuelBarGreen").guiTexture;
		lowFuelTex = GameObject.Find ("LowFuel").guiTexture;
	}
	void OnGUI () {
		if (health < 0)
			health = 0;
		if (health > 1.02f)
			health = 1.02f;
		emptyHealth.pixelInset = new Rect (0 * xPos, -0.06f * yPos, (0.25f) * xPos, 0.1f * yPos);
		// The green width is a quarter of the screen width times health: on an 800 px wide screen
		// with health 0.5 it is 100 px.
		healthTex.pixelInset = new Rect (0 * xPos, -0.06f * yPos, (0.25f) * xPos * health, 0.1f * yPos);
		frameHealth.pixelInset = new Rect (0 * xPos, -0.06f * yPos, (0.25f) * xPos, 0.1f * yPos);
		lowFuelTex.pixelInset = new Rect (-0.22f * xPos, -0.25f * yPos, 0.4f * xPos, 0.5f * yPos);
		
		if (blink) {
			lowFuelTex.enabled = true;
		} else {
			lowFuelTex.enabled = false;
		}
	}

	void FixedUpdate () {
		if (!this.function_lock) {
			this.function_lock = true;
			StartCoroutine (ReduceHealth ());
			if (health <= 0.2f) {
				// A level that is already completed keeps its level-over panels; otherwise the
				// game-over panels show.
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
				scoreUIObject.SetActive (false);
				guiTimeUi.SetActive (false);
				gameOverMenu.SetActive (true);
				controlMenu.SetActive (false);
			}	
			if (health <= 0.4f && levelOverTextObject.activeSelf==false) {
				// With blinkSpeed 2 the warning shows on one pass in three, so below 0.4 it
				// flashes about every nine seconds.
				if (counter == blinkSpeed) {
					blink = true;
					counter = 0;
				} else {
					blink = false;
					counter++;
				}
			} else
				blink = false;
		}
	}
	
	public System.Collections.IEnumerator ReduceHealth () {
		// The coroutine runs synchronously up to the yield, so this drain happens inside the
		// FixedUpdate call that started it.
		health -= Time.deltaTime ;
		yield return new WaitForSeconds (3);
		this.function_lock = false;
	}
}
