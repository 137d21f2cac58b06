/*
 * Draws the green and red coin counts beside their icons, sized and placed as fractions of the
 * screen. The totals are reread from PlayerPrefs on every OnGUI call.
 */
using UnityEngine;

public class CarMenuCoinScore : MonoBehaviour {
	private float xPos;
	private float yPos;
		
	public GameObject greenCoinTextUi;
	public GameObject redCoinTextUi;
	public GUITexture greenCoinTexture;
	public GUITexture redCoinTexture;
	
	
	/// <summary>
	/// These are static, so each count is shared by every instance; both start at
	/// CoinStore.Initial_Coin_Value.
	/// </summary>
	static public int greenCoinScore = (int)CoinStore.Initial_Coin_Value;
	static public int redCoinScore = (int)CoinStore.Initial_Coin_Value;
	
	void Start()
	{
		xPos = Screen.width;
		yPos = Screen.height;
	}
	void OnGUI()
	{
		greenCoinTextUi.guiText.fontSize = Screen.width/25;
		greenCoinTextUi.guiText.pixelOffset = new Vector2(xPos*-0.4f,  yPos*0.43f);
		
		redCoinTextUi.guiText.fontSize = Screen.width/25;
		redCoinTextUi.guiText.pixelOffset = new Vector2(xPos*-0.03f,  yPos*0.43f);
		
		greenCoinTexture.pixelInset = new Rect (-0.47f*xPos, 0.35f*yPos, 0.25f*xPos, 0.1f*yPos);
		redCoinTexture.pixelInset = new Rect (-0.1f*xPos, 0.35f*yPos, 0.25f*xPos, 0.1f*yPos);
	
		// A stored 0 or a missing key shows the initial value instead, so a real balance of zero
		// still displays as CoinStore.Initial_Coin_Value.
		if (PlayerPrefs.GetInt ("GreenCoin") == 0 ) 
			greenCoinScore = (int)CoinStore.Initial_Coin_Value;
		else 
			greenCoinScore = (PlayerPrefs.GetInt("GreenCoin"));
	
	
		if (PlayerPrefs.GetInt ("RedCoin") == 0 ) 
			redCoinScore = (int)CoinStore.Initial_Coin_Value;
		else 
			redCoinScore = (PlayerPrefs.GetInt("RedCoin"));

		greenCoinTextUi.guiText.text = greenCoinScore.ToString();
		redCoinTextUi.guiText.text = redCoinScore.ToString();
	}
}
