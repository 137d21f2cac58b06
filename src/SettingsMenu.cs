/*
 * Keeps the texture of the GameObject named "Menu" in step with touches. Awake looks it up and
 * Start sizes it from the screen. Update shows MenuClick while a stationary touch rests on it, and
 * shows Menu again when any touch ends.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsMenu : MonoBehaviour
{
	public GUITexture SettingsButton;

	private float xPos;

	private float yPos;

	public virtual void Awake()
	{
		this.SettingsButton = GameObject.Find("Menu").guiTexture;
	}

	public virtual void Start()
	{
		this.xPos = Screen.width;
		this.yPos = Screen.height;
		// On a 1000x500 screen this gives offset -100,-50 and size 300x200.
		this.SettingsButton.pixelInset = new Rect(-0.1f * this.xPos, -0.1f * this.yPos, 0.3f * this.xPos, 0.4f * this.yPos);
	}

	public virtual void Update()
	{
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Stationary && this.SettingsButton.HitTest(touch.position))
            {
                this.SettingsButton.texture = (Texture)Resources.Load("MenuClick");
                Debug.Log("Settings Menu");
            }
            else if (touch.phase == TouchPhase.Ended && this.SettingsButton != null)
            {
                this.SettingsButton.texture = (Texture)Resources.Load("Menu");
            }
        }
    }
}
