using UnityEngine;

/// <summary>
/// Back button on the car selection screen: pressing shows the pressed texture, and releasing loads
/// MainMenu.
/// </summary>
public class SCBack : MonoBehaviour {
	
	public GUITexture backButton;
	public GUITexture backClickButton;

	private float xPos;
	private float yPos;
	
	public AudioClip impact;
	
	public bool clicked=false;
    public GameObject popupActive;
	
	// Use this for initialization
	public void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
		xPos = Screen.width;
		yPos = Screen.height;	
		
		backButton.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.15f*xPos, 0.2f*yPos);
		backClickButton.pixelInset=new Rect(-0.1f*xPos,-0.1f*yPos, 0.15f*xPos, 0.2f*yPos);
	}
	
	// Update is called once per frame
	public void Update () 
	{
        // Touches are ignored while the popup is showing, so the back button cannot be pressed
        // through it.
        if (popupActive.activeSelf == false)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Began && backButton.HitTest(t.position))
                {
                    audio.PlayOneShot(impact);
                    backButton.enabled = false;
                    backClickButton.enabled = true;
                    clicked = true;
                }
                else if (t.phase == TouchPhase.Ended && backButton != null && clicked == true)
                {
                    backButton.enabled = true;
                    backClickButton.enabled = false;
                    Application.LoadLevel("MainMenu");
                }
            }
        }	
	}
}
