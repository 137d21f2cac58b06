/*
 * Collects a green coin when an object named Frame enters its trigger. It adds coinValue to the
 * stored total, plays Sound, hides the coin, and destroys it once the sound has finished.
 */
using UnityEngine;

public class CoinScriptAdd : MonoBehaviour {

	public int coinValue = 1;
	public AudioClip Sound;
	int greenCoinCount;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Frame")
		{
			if (PlayerPrefs.GetInt ("GreenCoin") == 0 ) 
			CoinScore.greenCoinScore += coinValue; 
				else
			CoinScore.greenCoinScore = (PlayerPrefs.GetInt("GreenCoin") + coinValue);
			
			audio.PlayOneShot(Sound);
			renderer.enabled = false;
			PlayerPrefs.SetInt("GreenCoin", CoinScore.greenCoinScore);
			
			Destroy(gameObject, Sound.length ); //Destroying the Object
		}
	}
}
