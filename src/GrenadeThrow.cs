using UnityEngine;
[System.Serializable]
public class GrenadeThrow : MonoBehaviour {
	public Rigidbody grenade;
	public float throwPower = 10;
	public GUITexture bombButton;
	float xPos;
	float yPos;
	int countThrow;
	int bombFinger = -1;
	public void Awake () {
		bombButton = GameObject.Find ("BombButton").guiTexture;
	}
	public void Update () {
		xPos = Screen.width;
		yPos = Screen.height;	
		bombButton.pixelInset = new Rect (-0.1f * xPos, -0.1f * yPos, 0.2f * xPos, 0.3f * yPos);
		// When we touch the element.. click bombButton. set setup the pixel inset
		foreach (Touch touchBomb in Input.touches) {
			// Stationary fires every frame a finger is held still, so countThrow limits it to one
			// grenade until the touch ends.
			if (touchBomb.phase == TouchPhase.Stationary) {
				if (bombButton.HitTest (touchBomb.position)) {
					// Texture names are loaded from a Resources folder; a missing asset gives
					// null.
					bombButton.texture = (Texture)Resources.Load ("ReverseClick");
					bombFinger = touchBomb.fingerId;
					// Avoid frequent execution. Instead of Instantiating bomb in Shooting over time like machinegun
					// We set the limit for countThrow
					if (countThrow == 0) {
						Rigidbody grenadeObject = (Rigidbody)Instantiate (grenade, transform.position, transform.rotation);
						grenadeObject.velocity = transform.TransformDirection (Vector3.forward * throwPower);
						countThrow = 1;
					}
				}
			} 
			// When we release the touch on the element. 
			else {
				// The touch that held the button resets it when it ends, on the button or off it.
				if (touchBomb.phase == TouchPhase.Ended && bombButton != null && touchBomb.fingerId == bombFinger) {
					bombButton.texture = (Texture)Resources.Load ("Reverse");
					countThrow = 0;
				}
			}
		}
	}
}
