/*
 * Shows the green and red coin totals in the game scene. On every OnGUI call it reads them from
 * PlayerPrefs into static fields that the coin pickup scripts also update.
 */
using UnityEngine;

public class CoinScore : MonoBehaviour {
	
	static public int greenCoinScore;
	static public int redCoinScore;
		
	private float xPos;
	private float yPos;
		
	public GameObject greenCoinTextUi;
	public GameObject redCoinTextUi;
	public GUITexture greenCoinTexture;
	public GUITexture redCoinTexture;
	
	void Start()
	{
			
		xPos = Screen.width;
		yPos = Screen.height;
		
		// Both bars are found by object name, which replaces whatever was assigned in the
		// inspector.
		greenCoinTexture = GameObject.Find ("GreenCoinBar").guiTexture;
		
		redCoinTexture = GameObject.Find ("RedCoinBar").guiTexture;
	}
	void OnGUI()
	{
		greenCoinTextUi.guiText.fontSize = Screen.width/25;
		greenCoinTextUi.guiText.pixelOffset = new Vector2(  xPos*0.06f, -yPos*0.085f);
		
		redCoinTextUi.guiText.fontSize = Screen.width/25;
		redCoinTextUi.guiText.pixelOffset = new Vector2(  xPos*0.06f, -yPos*0.085f);
		
		greenCoinTexture.pixelInset = new Rect (-0.47f*xPos, 0.24f*yPos, 0.25f*xPos, 0.1f*yPos);
		redCoinTexture.pixelInset = new Rect (-0.47f*xPos, 0.14f*yPos, 0.25f*xPos, 0.1f*yPos);
		
		// A missing key reads as 0, so an empty store simply shows 0 for that colour.
		if (PlayerPrefs.GetInt ("GreenCoin") == 0 ) 
			greenCoinScore = 0;
	else
			greenCoinScore = (PlayerPrefs.GetInt("GreenCoin"));
		
		if (PlayerPrefs.GetInt ("RedCoin") == 0 ) 
			redCoinScore = 0;
	else
			redCoinScore = (PlayerPrefs.GetInt("RedCoin"));
		greenCoinTextUi.guiText.text = greenCoinScore.ToString();
		redCoinTextUi.guiText.text = redCoinScore.ToString();
	}
}
