/*
 * Touch-driven purchase confirmation for cars. Start seeds both coin balances in PlayerPrefs and
 * sizes every GUITexture from the screen size. Update tracks press and release on the yes and no
 * buttons. Releasing yes reads the selected car id from the "Car" key and checks its price against
 * RedCoin (even ids) or GreenCoin (odd ids). It then either deducts the price, records the
 * purchase and loads SelectLocationMenu, or swaps the prompt for the not-enough-coins message.
 * Releasing no runs hideMenu, which resets the message and deactivates the panel.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ConfirmPanel : MonoBehaviour
{
	/// <summary>
	/// Prompt image shown by default; it and noEnoughCoins are toggled as a pair so that only one
	/// message is visible at a time.
	/// </summary>
	public GUITexture likeToPurchase;

	/// <summary>
	/// Background image; it gets the same rectangle as both message images and is never enabled or
	/// disabled here.
	/// </summary>
	public GUITexture confirmPanel;

	public GUITexture noEnoughCoins;

	/// <summary>
	/// The pressed and unpressed images of each button share one rectangle. Touches are hit-tested
	/// only against the unpressed image (yesUnClick, noUnClick), and the pair is swapped to show
	/// the button state.
	/// </summary>
	public GUITexture yesClick;

	public GUITexture yesUnClick;

	public GUITexture noClick;

	public GUITexture noUnClick;

	/// <summary>
	/// Screen width and height in pixels, captured once in Start and used only to lay out the
	/// textures.
	/// </summary>
	public float xPos;

	public float yPos;

	/// <summary>
	/// Set when a press begins on the matching button. A release acts only after such a press has
	/// happened.
	/// </summary>
	public bool YesClicked;

	public bool NoClicked;

	public AudioClip impact;

	public GUITexture loadingScreen;

	public virtual void Start()
	{
		// GetInt returns 0 for an absent key, so both a missing key and a stored balance of
		// exactly zero are replaced by CoinStore.Initial_Coin_Value.
		if (PlayerPrefs.GetInt("RedCoin") == 0)
		{
			PlayerPrefs.SetInt("RedCoin", (int)CoinStore.Initial_Coin_Value);
		}
		if (PlayerPrefs.GetInt("GreenCoin") == 0)
		{
			PlayerPrefs.SetInt("GreenCoin", (int)CoinStore.Initial_Coin_Value);
		}
		// The loading overlay stays hidden until a purchase succeeds and the next scene starts
		// loading.
		loadingScreen.enabled = false;
		// The screen stays on while the panel is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		xPos = Screen.width;
		yPos = Screen.height;
		// pixelInset is an offset from the texture's own position. Yes spans 20% of the screen
		// width to the left of that point and no spans the 20% to its right; both start 20% of the
		// height below it and are 15% tall. On 1280x720 this gives yes (-256, -144, 256, 108) and
		// no (0, -144, 256, 108).
		yesUnClick.pixelInset = new Rect(-0.2f * xPos, -0.2f * yPos, 0.2f * xPos, 0.15f * yPos);
		yesClick.pixelInset = new Rect(-0.2f * xPos, -0.2f * yPos, 0.2f * xPos, 0.15f * yPos);
		noUnClick.pixelInset = new Rect(0 * xPos, -0.2f * yPos, 0.2f * xPos, 0.15f * yPos);
		noClick.pixelInset = new Rect(0 * xPos, -0.2f * yPos, 0.2f * xPos, 0.15f * yPos);
		// The panel and both messages share one rectangle, half the width and 80% of the height,
		// centred horizontally. On 1280x720 it is (-320, -309.6, 640, 576).
		confirmPanel.pixelInset = new Rect(-0.25f * xPos, -0.43f * yPos, 0.5f * xPos, 0.8f * yPos);
		noEnoughCoins.pixelInset = new Rect(-0.25f * xPos, -0.43f * yPos, 0.5f * xPos, 0.8f * yPos);
		likeToPurchase.pixelInset = new Rect(-0.25f * xPos, -0.43f * yPos, 0.5f * xPos, 0.8f * yPos);
		// Start always opens on the purchase prompt.
		noEnoughCoins.enabled = false;
		likeToPurchase.enabled = true;
	}

	public virtual void Update()
	{
		// Every active touch is checked each frame. The yes and no checks are separate ifs, so one
		// touch is tested against both buttons.
		foreach (Touch touch in Input.touches)
		{
			// A press on yes only shows the pressed image, sets YesClicked and plays the click
			// sound; the purchase happens on release.
			if (touch.phase == TouchPhase.Began && yesUnClick.HitTest(touch.position))
			{
				yesUnClick.enabled = false;
				yesClick.enabled = true;
				YesClicked = true;
				// The click sound is skipped while this object's AudioSource is already playing,
				// so rapid taps do not stack it.
				if (!audio.isPlaying)
				{
					audio.PlayOneShot(impact);
				}
			}
			else if (touch.phase == TouchPhase.Ended && yesUnClick.HitTest(touch.position) && YesClicked)
			{
				// The unpressed image is restored before the car lookup, so it comes back even
				// when the purchase fails or the id matches no branch.
				yesUnClick.enabled = true;
				yesClick.enabled = false;
				// Each branch from 2 to 24 pairs a car id with a fixed price; even ids pay in
				// RedCoin and odd ids pay in GreenCoin. Any other id falls through with no charge
				// and no message.
				if (PlayerPrefs.GetInt("Car") == 2)
				{
					// The balance must cover the full price. For example, 150000 RedCoin for car 2
					// leaves 50000 after the next line.
					if (PlayerPrefs.GetInt("RedCoin") >= 100000)
					{
						// Reads the stored balance and writes it back minus the price; the check
						// above keeps the result from going below zero.
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 100000);
						loadingScreen.enabled = true;
						// The purchase flag stores the car id itself, so BuyCar2 becomes 2.
						PlayerPrefs.SetInt("BuyCar2", 2);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						// When funds are short, only the message changes: nothing is deducted and
						// the panel stays open. For example, car 3 with 250000 GreenCoin against a
						// price of 400000 ends up here.
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 3)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 400000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 400000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar3", 3);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 4)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 200000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 200000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar4", 4);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 5)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 400000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 400000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar5", 5);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 6)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 300000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 300000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar6", 6);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 7)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 200000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 200000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar7", 7);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 8)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 300000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 300000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar8", 8);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 9)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 400000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 400000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar9", 9);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 10)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 300000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 300000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar10", 10);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 11)
				{
					// Cars 11 and 13 have the highest price of any branch, at 900000 GreenCoin.
					if (PlayerPrefs.GetInt("GreenCoin") >= 900000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 900000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar11", 11);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 12)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 200000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 200000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar12", 12);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 13)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 900000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 900000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar13", 13);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 14)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 400000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 400000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar14", 14);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 15)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 300000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 300000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar15", 15);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 16)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 500000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 500000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar16", 16);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 17)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 200000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 200000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar17", 17);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 18)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 500000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 500000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar18", 18);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 19)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 800000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 800000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar19", 19);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 20)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 400000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 400000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar20", 20);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 21)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 600000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 600000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar21", 21);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 22)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 600000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 600000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar22", 22);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 23)
				{
					if (PlayerPrefs.GetInt("GreenCoin") >= 300000)
					{
						PlayerPrefs.SetInt("GreenCoin", PlayerPrefs.GetInt("GreenCoin") - 300000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar23", 23);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
				else if (PlayerPrefs.GetInt("Car") == 24)
				{
					if (PlayerPrefs.GetInt("RedCoin") >= 800000)
					{
						PlayerPrefs.SetInt("RedCoin", PlayerPrefs.GetInt("RedCoin") - 800000);
						loadingScreen.enabled = true;
						PlayerPrefs.SetInt("BuyCar24", 24);
						Application.LoadLevel("SelectLocationMenu");
					}
					else
					{
						noEnoughCoins.enabled = true;
						likeToPurchase.enabled = false;
					}
				}
			}
			// Uses the same press-then-release pattern as the yes button, applied to the no
			// button.
			if (touch.phase == TouchPhase.Began && noUnClick.HitTest(touch.position))
			{
				noUnClick.enabled = false;
				noClick.enabled = true;
				NoClicked = true;
				if (!audio.isPlaying)
				{
					audio.PlayOneShot(impact);
				}
			}
			else if (touch.phase == TouchPhase.Ended && noUnClick.HitTest(touch.position) && NoClicked)
			{
				// Releasing no restores the unpressed image and closes the panel after a short
				// delay.
				noUnClick.enabled = true;
				noClick.enabled = false;
				StartCoroutine(hideMenu());
			}
		}
	}

	/// <summary>
	/// After half a second, makes the purchase prompt the visible message again for the next time
	/// the panel opens. It then deactivates this GameObject, which stops Update from handling
	/// touches.
	/// </summary>
	public virtual IEnumerator hideMenu()
	{
		yield return new WaitForSeconds(0.5f);
		noEnoughCoins.enabled = false;
		likeToPurchase.enabled = true;
		gameObject.SetActive(false);
	}
}
