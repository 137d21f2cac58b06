using UnityEngine;
/// <summary>
/// Game-over / level-complete menu: lays out buttons scaled to the screen, shows the stored coin
/// totals and handles the Main and Retry taps.
/// </summary>
[System.Serializable]
public class GameOverMenu : MonoBehaviour {
	public float xPos;
	public float yPos;
	public GUITexture MainButton;
	public GUITexture MainClickButton;
	public GUITexture RetryButton;
	public GUITexture RetryClickButton;
	public GUITexture FrameGreen;
	public GUITexture FrameRed;
	public GUITexture RedCoin;
	public GUITexture GreenCoin;
	public GUITexture GameOverText;
	public GUITexture LevelCompleteText;
	public GameObject greenText;
	public GameObject redText;
	public bool Mainclicked = false;
	public bool Retryclicked = false;
	public GameObject gameOverMenu;
	public int greenCoinValue;
	public int redCoinValue;
	[System.NonSerialized]
	public static bool gameOverActive;
	public AudioClip impact;
	// Use this for initialization
	void Start () {
		// Static flag set on Start; it is never cleared here.
		GameOverMenu.gameOverActive = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;	
		
		// Main menu button
		MainButton.pixelInset = new Rect (-0.11f * xPos, -0.42f * yPos, 0.12f * xPos, 0.18f * yPos); 
		
		// Main click button
		MainClickButton.pixelInset = new Rect (-0.11f * xPos, -0.42f * yPos, 0.12f * xPos, 0.18f * yPos); 
		
		// Retry button
		RetryButton.pixelInset = new Rect (0.02f * xPos, -0.42f * yPos, 0.12f * xPos, 0.18f * yPos); 		
		
		// Retry click button
		RetryClickButton.pixelInset = new Rect (0.02f * xPos, -0.42f * yPos, 0.12f * xPos, 0.18f * yPos); 			
		
		// Green Frame background
		FrameGreen.pixelInset = new Rect (-0.4f * xPos, -0.5f * yPos, 0.85f * xPos, 1f * yPos);						
		
		// Red Frame background
		FrameRed.pixelInset = new Rect (-0.4f * xPos, -0.5f * yPos, 0.85f * xPos, 1f * yPos);							
		
		// Red Coin background
		RedCoin.pixelInset = new Rect (-0.18f * xPos, -0.03f * yPos, 0.1f * xPos, 0.15f * yPos);						
		
		// Green Coin background
		GreenCoin.pixelInset = new Rect (-0.18f * xPos, -0.19f * yPos, 0.1f * xPos, 0.15f * yPos);						
		
		// GameOver text background
		GameOverText.pixelInset = new Rect (-0.45f * xPos, -0.51f * yPos, 1f * xPos, 1f * yPos);		
		
		// Level complete text background
		LevelCompleteText.pixelInset = new Rect (-0.45f * xPos, -0.51f * yPos, 1f * xPos, 1f * yPos);				
		
		// Red colored text redCoinValue
		redText.guiText.fontSize = Screen.width / 25;
		redText.guiText.pixelOffset = new Vector2 (-0.10f * xPos, -0.06f * yPos);
		
		//	Green colored text Coin
		greenText.guiText.fontSize = Screen.width / 25;
		greenText.guiText.pixelOffset = new Vector2 (-0.10f * xPos, +0.09f * yPos);
		
		// Calling coin values from PlayerPrefs, ingame
		if (PlayerPrefs.GetInt ("GreenCoin") == (int)CoinStore.Initial_Coin_Value)
			greenCoinValue = (int)CoinStore.Initial_Coin_Value;
		else
			greenCoinValue = PlayerPrefs.GetInt ("GreenCoin");
		// Both branches give the stored value, so the displayed total is always what PlayerPrefs
		// holds.
		if (PlayerPrefs.GetInt ("RedCoin") == (int)CoinStore.Initial_Coin_Value)
			redCoinValue = (int)CoinStore.Initial_Coin_Value;
		else
			redCoinValue = PlayerPrefs.GetInt ("RedCoin");
		
		// Calling GreenCoin & RedCoin from Store
		greenText.guiText.text = greenCoinValue.ToString ();
		redText.guiText.text = redCoinValue.ToString ();
	}
	// Update is called once per frame
	void Update () {
		// Touch every frames by the fingers in mobile phones
		// A press only swaps in the pressed texture; the action fires when a touch ends while the
		// clicked flag is set, and input is ignored while the menu is hidden.
		foreach (Touch touch in Input.touches) {
			// For main button
			// When we touch the element, show the click button instead of the main button
			if (touch.phase == TouchPhase.Began && MainButton.HitTest (touch.position) && gameOverMenu.activeSelf) {
				MainButton.enabled = false;
				MainClickButton.enabled = true;
				Mainclicked = true;
				audio.PlayOneShot (impact);
			} 
			// When we release the touch on the element. 
			else if (touch.phase == TouchPhase.Ended && MainButton != null && Mainclicked && gameOverMenu.activeSelf) {
				MainButton.enabled = true;
				MainClickButton.enabled = false;
				Application.LoadLevel ("SelectLocationMenu");
				// Refill the static fuel and restore time scale, since both outlive the scene
				// load.
				FuelBarScript.health = 1.02f;
				Mainclicked = false;
				Time.timeScale = 1;
			}
			
			// For retry button
			// When we touch the element, show the click button instead of the retry button
			if (touch.phase == TouchPhase.Began && RetryButton.HitTest (touch.position) && gameOverMenu.activeSelf) {
				RetryButton.enabled = false;
				RetryClickButton.enabled = true;
				Retryclicked = true;
				audio.PlayOneShot (impact);
			} 
			// When we release the touch on the element. 
			else if (touch.phase == TouchPhase.Ended && RetryButton != null && Retryclicked && gameOverMenu.activeSelf) {
				RetryButton.enabled = true;
				RetryClickButton.enabled = false;
				// Reloads the scene whose index is stored under "Location".
				Application.LoadLevel (PlayerPrefs.GetInt ("Location"));
				Retryclicked = false;
				Time.timeScale = 1;
				FuelBarScript.health = 1.02f;
			}
		}
	}
}
