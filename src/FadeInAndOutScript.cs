/*
 * Draws a full-screen black texture whose alpha follows a countdown timer. Fading in goes from
 * opaque to clear over fadeTime seconds, and fading out does the reverse. The A and S keys restart
 * a fade.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInAndOutScript : MonoBehaviour
{
	public Texture2D blackScreen;

	public float fadeTime;

	private bool fadeIn = true;

	private Color color = Color.black;

	private float timer;

	public virtual void FadeIn()
	{
		timer = fadeTime;
		fadeIn = true;
	}

	public virtual void FadeOut()
	{
		timer = fadeTime;
		fadeIn = false;
	}

	public virtual void Start()
	{
		FadeIn();
	}

	public virtual void OnGUI()
	{
		if (fadeIn)
		{
			// For example, with fadeTime 2 and one second left, alpha is 0.5. At zero a fade-in
			// leaves the overlay fully transparent.
			color.a = timer / fadeTime;
		}
		else
		{
			color.a = 1 - (timer / fadeTime);
		}
		GUI.color = color;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackScreen);
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			FadeIn();
		}
		if (Input.GetKeyDown(KeyCode.S))
		{
			FadeOut();
		}
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			timer = 0;
		}
	}
}
