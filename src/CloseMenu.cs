/*
 * Quits the application when a touch is released on the Close button, and shows the CloseClick
 * texture while a finger rests still on it.
 */
using UnityEngine;

public class CloseMenu : MonoBehaviour {
	public GUITexture CloseButton;
	private float xPos;
	private float yPos;

	void Awake(){
		CloseButton = GameObject.Find ("Close").guiTexture;
	}
	void Start () {
		xPos = Screen.width;
		yPos = Screen.height;
		
		CloseButton.pixelInset = new Rect (-0.1f * xPos, -0.1f * yPos, 0.3f * xPos, 0.4f * yPos);
	}
	
	void Update () {
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Stationary && CloseButton.HitTest(touch.position)){
				CloseButton.texture = Resources.Load ("CloseClick") as Texture;
			}
			else if (touch.phase == TouchPhase.Ended && CloseButton != null) {
				CloseButton.texture = Resources.Load ("Close") as Texture;
				if (CloseButton.HitTest (touch.position))
					Application.Quit ();
			}
		}
	}
}
