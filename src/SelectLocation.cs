/*
 * Turns taps on named colliders into scene loads for a location-select screen. Each frame Update
 * casts a ray from the main camera through every touch. A touch that begins on one of the
 * colliders sets that collider's clicked flag. A touch that ends on it while the flag is set
 * stores a number under the "Location" preference, shows the full-screen loading texture and loads
 * the matching scene. The static levelLoaded flag then stops all further touch handling, so only
 * one load is started; Start must run first so the loading texture is hidden and sized to the
 * screen.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectLocation : MonoBehaviour
{
	public RaycastHit hit;

	/// <summary>
	/// Full-screen texture shown when a scene load is requested; Start hides it and sizes it to the
	/// screen.
	/// </summary>
	public GUITexture loadingScreen;

	private float xPos;

	private float yPos;

	/// <summary>
	/// One flag per location collider, clicked1 for G1L1 through clicked24 for G4L6; each is set by
	/// a touch beginning on its collider and is required for a touch ending there to load. Nothing
	/// in this class clears them, so once set, a later touch that merely ends on the same collider
	/// also triggers the load.
	/// </summary>
	public bool clicked1;

	public bool clicked2;

	public bool clicked3;

	public bool clicked4;

	public bool clicked5;

	public bool clicked6;

	public bool clicked7;

	public bool clicked8;

	public bool clicked9;

	public bool clicked10;

	public bool clicked11;

	public bool clicked12;

	public bool clicked13;

	public bool clicked14;

	public bool clicked15;

	public bool clicked16;

	public bool clicked17;

	public bool clicked18;

	public bool clicked19;

	public bool clicked20;

	public bool clicked21;

	public bool clicked22;

	public bool clicked23;

	public bool clicked24;

	/// <summary>
	/// Static, so it is shared by every SelectLocation instance; it is set to true right after a
	/// load is requested, makes Update skip all later touches, and this class never sets it back to
	/// false.
	/// </summary>
	[NonSerialized]
	public static bool levelLoaded;

	/// <summary>
	/// Clip played through this object's AudioSource: on touch-begin for G1L1, and on the loading
	/// touch-end for every other collider.
	/// </summary>
	public AudioClip impact;

	public virtual void Start()
	{
		this.loadingScreen.enabled = false;
		this.xPos = Screen.width;
		this.yPos = Screen.height;
		// Sized from the screen once at startup: on a 1280x720 screen the inset becomes a 1280x720
		// rectangle at offset 0,0, and later changes in screen size are not picked up.
		this.loadingScreen.pixelInset = new Rect(0f, 0f, this.xPos, this.yPos);
	}

	/// <summary>
	/// Runs the same two-step check for each location collider on every touch, so a location is
	/// chosen by a press that starts on its collider and a lift that ends on it; the flag is per
	/// collider, not per finger, so the two can come from different touches.
	/// </summary>
	public virtual void Update()
	{
		RaycastHit raycastHit;
		foreach (Touch touch in Input.touches)
		{
			// Checked inside the loop, so once one touch starts a load, the remaining touches of
			// the same frame are skipped as well.
			if (!SelectLocation.levelLoaded)
			{
				// ScreenPointToRay ignores the z value, so the -1 has no effect on the ray.
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, -1f));
				// Touches that hit no collider are ignored; the hit collider's name alone picks
				// the location.
				if (Physics.Raycast(ray, out raycastHit))
				{
					// The name checks run one after another rather than as one chain, but a ray
					// has a single hit collider and the names are distinct, so at most one
					// location reacts per touch.
					if (raycastHit.collider.name == "G1L1" && touch.phase == TouchPhase.Began)
					{
						this.clicked1 = true;
						// G1L1 is the only location that plays its sound on touch-begin; the sound
						// is skipped while the AudioSource reports it is already playing.
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G1L1" && this.clicked1)
					{
						// Enabling the loading texture, saving the preference and requesting the
						// scene all happen in the same frame as the lift.
						this.loadingScreen.enabled = true;
						// Index N runs row by row: for GgLl it is (g-1)*6+l, the stored value is
						// N+2 and the scene is LocationN, so G1L1 gives N=1, value 3 and scene
						// Location1.
						PlayerPrefs.SetInt("Location", 3);
						Application.LoadLevel("Location1");
						// Set after LoadLevel, so Update handles no more touches in this frame or
						// any later one while this flag stays true.
						SelectLocation.levelLoaded = true;
					}
					// From here on the begin branch only sets the flag, with no sound on press.
					if (raycastHit.collider.name == "G1L2" && touch.phase == TouchPhase.Began)
					{
						this.clicked2 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G1L2" && this.clicked2)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 4);
						Application.LoadLevel("Location2");
						SelectLocation.levelLoaded = true;
						// For every location but G1L1 the sound is started after the load has
						// already been requested, and only if nothing is playing on the
						// AudioSource.
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G1L3" && touch.phase == TouchPhase.Began)
					{
						this.clicked3 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G1L3" && this.clicked3)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 5);
						Application.LoadLevel("Location3");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G1L4" && touch.phase == TouchPhase.Began)
					{
						this.clicked4 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G1L4" && this.clicked4)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 6);
						Application.LoadLevel("Location4");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G1L5" && touch.phase == TouchPhase.Began)
					{
						this.clicked5 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G1L5" && this.clicked5)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 7);
						Application.LoadLevel("Location5");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G1L6" && touch.phase == TouchPhase.Began)
					{
						this.clicked6 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G1L6" && this.clicked6)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 8);
						Application.LoadLevel("Location6");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					// G2 colliders continue the numbering at 7: G2L1 sets clicked7, stores 9 and
					// loads Location7.
					if (raycastHit.collider.name == "G2L1" && touch.phase == TouchPhase.Began)
					{
						this.clicked7 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G2L1" && this.clicked7)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 9);
						Application.LoadLevel("Location7");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G2L2" && touch.phase == TouchPhase.Began)
					{
						this.clicked8 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G2L2" && this.clicked8)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 10);
						Application.LoadLevel("Location8");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					// Worked case: G2L3 is index (2-1)*6+3 = 9, so it uses clicked9, stores 11 and
					// loads Location9.
					if (raycastHit.collider.name == "G2L3" && touch.phase == TouchPhase.Began)
					{
						this.clicked9 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G2L3" && this.clicked9)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 11);
						Application.LoadLevel("Location9");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G2L4" && touch.phase == TouchPhase.Began)
					{
						this.clicked10 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G2L4" && this.clicked10)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 12);
						Application.LoadLevel("Location10");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G2L5" && touch.phase == TouchPhase.Began)
					{
						this.clicked11 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G2L5" && this.clicked11)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 13);
						Application.LoadLevel("Location11");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G2L6" && touch.phase == TouchPhase.Began)
					{
						this.clicked12 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G2L6" && this.clicked12)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 14);
						Application.LoadLevel("Location12");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					// G3 starts at index 13: G3L1 stores 15 and loads Location13.
					if (raycastHit.collider.name == "G3L1" && touch.phase == TouchPhase.Began)
					{
						this.clicked13 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G3L1" && this.clicked13)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 15);
						Application.LoadLevel("Location13");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G3L2" && touch.phase == TouchPhase.Began)
					{
						this.clicked14 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G3L2" && this.clicked14)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 16);
						Application.LoadLevel("Location14");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G3L3" && touch.phase == TouchPhase.Began)
					{
						this.clicked15 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G3L3" && this.clicked15)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 17);
						Application.LoadLevel("Location15");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G3L4" && touch.phase == TouchPhase.Began)
					{
						this.clicked16 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G3L4" && this.clicked16)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 18);
						Application.LoadLevel("Location16");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G3L5" && touch.phase == TouchPhase.Began)
					{
						this.clicked17 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G3L5" && this.clicked17)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 19);
						Application.LoadLevel("Location17");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G3L6" && touch.phase == TouchPhase.Began)
					{
						this.clicked18 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G3L6" && this.clicked18)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 20);
						Application.LoadLevel("Location18");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					// G4 starts at index 19: G4L1 stores 21 and loads Location19.
					if (raycastHit.collider.name == "G4L1" && touch.phase == TouchPhase.Began)
					{
						this.clicked19 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G4L1" && this.clicked19)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 21);
						Application.LoadLevel("Location19");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G4L2" && touch.phase == TouchPhase.Began)
					{
						this.clicked20 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G4L2" && this.clicked20)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 22);
						Application.LoadLevel("Location20");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G4L3" && touch.phase == TouchPhase.Began)
					{
						this.clicked21 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G4L3" && this.clicked21)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 23);
						Application.LoadLevel("Location21");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G4L4" && touch.phase == TouchPhase.Began)
					{
						this.clicked22 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G4L4" && this.clicked22)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 24);
						Application.LoadLevel("Location22");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G4L5" && touch.phase == TouchPhase.Began)
					{
						this.clicked23 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G4L5" && this.clicked23)
					{
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 25);
						Application.LoadLevel("Location23");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
					if (raycastHit.collider.name == "G4L6" && touch.phase == TouchPhase.Began)
					{
						this.clicked24 = true;
					}
					else if (touch.phase == TouchPhase.Ended && raycastHit.collider.name == "G4L6" && this.clicked24)
					{
						// G4L6 is the highest index, 24, storing 26 and loading Location24.
						this.loadingScreen.enabled = true;
						PlayerPrefs.SetInt("Location", 26);
						Application.LoadLevel("Location24");
						SelectLocation.levelLoaded = true;
						if (!base.audio.isPlaying)
						{
							base.audio.PlayOneShot(this.impact);
						}
					}
				}
			}
		}
	}
}
