using UnityEngine;
/// <summary>
/// Help button: shows a pressed state on touch and opens the Help scene on release.
/// </summary>
[System.Serializable]
public class HelpScript : MonoBehaviour {
	public GUITexture helpButton;
	public GUITexture helpClickButton;
	float xPos;
	float yPos;
	public AudioClip impact;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;	
		
		// Help button
		helpButton.pixelInset = new Rect (-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.2f * yPos); 
		helpClickButton.pixelInset = new Rect (-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.2f * yPos); 
	}
	
	// Update is called once per frame
	void Update () {
		// Touch every frames by the fingers in mobile phones
		foreach (Touch touch in Input.touches) {
			// For helpmenu button
			// When we touch the element, show the click button instead of the help button
			if (touch.phase == TouchPhase.Began && helpButton.HitTest (touch.position)) {
				audio.PlayOneShot (impact);
				helpButton.enabled = false;
				helpClickButton.enabled = true;
			} 
			// When we release the touch on the element. 
			else if (touch.phase == TouchPhase.Ended && helpButton != null) {
				helpButton.enabled = true;
				helpClickButton.enabled = false;
				if (helpButton.HitTest (touch.position))
					Application.LoadLevel ("Help");
			}
		}
	}
}
