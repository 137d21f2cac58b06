/*
 * Collects a red coin when an object named Frame enters its trigger. It adds coinValue to the
 * stored total, plays Sound, hides the coin, and destroys it once the sound has finished.
 */
using UnityEngine;

public class CoinScriptSub : MonoBehaviour {

	public int coinValue = 1;
	public AudioClip Sound;
	int redCoinCount;
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Frame")
		{
			if (PlayerPrefs.GetInt ("RedCoin") == 0 ) 
				CoinScore.redCoinScore += coinValue; 
			else
				CoinScore.redCoinScore = (PlayerPrefs.GetInt("RedCoin") + coinValue);
			
			audio.PlayOneShot(Sound);
			renderer.enabled = false;
			PlayerPrefs.SetInt("RedCoin", CoinScore.redCoinScore);
			
			Destroy(gameObject, Sound.length ); //Destroying the Object
		}
	}
}
