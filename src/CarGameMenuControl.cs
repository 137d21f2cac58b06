/*
 * Steps this object along x by 17 units for each touch on the forward or backward button, plays a
 * sound, and saves its position under "cx" and "cy". This happens only while popupActive is
 * hidden. A pressed texture replaces each button from the start of its touch until any touch ends.
 * Start sizes the buttons to the screen and then restores the saved position.
 */
using UnityEngine;

public class CarGameMenuControl : MonoBehaviour {
	public GUITexture forwardButton;
	public GUITexture forwardClickButton;
	public GUITexture backwardButton;
	public GUITexture backwardClickButton;
	public GameObject popupActive;
	
	private float xPos;
	private float yPos;
	
	public AudioClip impact;
	
	
	void Start (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos=Screen.width;
		yPos=Screen.height;

		// Each button covers 20% of the screen in each dimension, centred on its GUITexture
		// position; on a 1280x720 screen the inset is (-128, -72, 256, 144).
		forwardButton.pixelInset = new Rect (-0.1f*xPos, -0.1f*yPos, 0.2f*xPos, 0.2f*yPos);
		forwardClickButton.pixelInset = new Rect (-0.1f*xPos, -0.1f*yPos, 0.2f*xPos, 0.2f*yPos);
		
		backwardButton.pixelInset = new Rect (-0.1f*xPos, -0.1f*yPos, 0.2f*xPos, 0.2f*yPos);
		backwardClickButton.pixelInset = new Rect (-0.1f*xPos, -0.1f*yPos, 0.2f*xPos, 0.2f*yPos);
		Load ();
	}

    void Update()
    {
		// While the popup object is active, touches are ignored and the x clamp is paused.
		if (popupActive.activeSelf != true)
		{
			
			// Keeps x within 0..51, so a 17-unit step past either end is pulled back on the next
			// frame.
			float xPos = Mathf.Clamp(transform.position.x, 0, 51);
			Vector3 position = transform.position;
			position.x = xPos;
			transform.position = position;
			
			foreach (Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began && forwardButton.HitTest(touch.position)){
					audio.PlayOneShot (impact);
					forwardButton.enabled = false;
					forwardClickButton.enabled = true;
					transform.localPosition = transform.localPosition + new Vector3(17f,0,0);
					Save ();
				}
				else if(touch.phase == TouchPhase.Ended &&  forwardButton != null){
					forwardButton.enabled = true;
					forwardClickButton.enabled = false;
				}
				
				if(touch.phase == TouchPhase.Began && backwardButton.HitTest(touch.position)){
					audio.PlayOneShot (impact);
					backwardButton.enabled = false;
					backwardClickButton.enabled = true;
					transform.localPosition = transform.localPosition - new Vector3(17f,0,0);
					Save ();
				}
				else if(touch.phase == TouchPhase.Ended && backwardButton != null){
					backwardButton.enabled = true;
					backwardClickButton.enabled = false;
				}
			}
		}
	}

	
    public void Save()
	{
		PlayerPrefs.SetFloat ("cx", transform.position.x); 
        PlayerPrefs.SetFloat ("cy",transform.position.y);
    }
	public void Load()
	{
		// Unset keys read as 0, so with nothing saved the object moves to x 0, y 0 at z -10.41.
		if (PlayerPrefs.GetFloat ("cx") != null && PlayerPrefs.GetFloat ("cy")!= null) 
			transform.position = new Vector3 (PlayerPrefs.GetFloat ("cx"), PlayerPrefs.GetFloat ("cy"),-10.41f);
	}
}
