/*
 * Runs the player's real scenes through Open, Go and Tap and checks the scene changes, saved
 * prefs, drawn GUI and coin totals that the menus leave behind. Each test starts from a fresh
 * install, and any saves it needs are given to Open or written between taps. Taps find buttons and
 * cars by object name through Spot.
 */
using UnityEngine;
using Xunit;

// Jobs 1-5 through the player's scenes, then the rules the menus rest on.
public class MenuTests : Stage
{
	/// <summary>
	/// Reads the alpha of the "BlackScreen" item drawn in the latest frame.
	/// </summary>
	static float Fade() { return Engine.Drawn.Find(d => d.what == "BlackScreen").alpha; }

	[Fact]
	public void MainMenuOpensItsScenesScrollsAndFades()
	{
		Open("MainMenu");
		// The fade starts near opaque and clears within a second. Pressing "s" fades fully to
		// black, and "a" snaps the fade back to 0.98 and has scrolled the background's texture
		// offset.
		Assert.Equal(0.98f, Fade(), 3);
		Wait(1);
		Assert.Equal(0, Fade());
		Engine.Frame(null, "s");
		Wait(1);
		Assert.Equal(1, Fade());
		Engine.Frame(null, "a");
		Assert.Equal(0.98f, Fade(), 3);
		Assert.True(Find("Background").GetComponent<Renderer>().material.mainTextureOffset.x > 0.2f);
		Tap("Play");
		Assert.Equal("SelectCarMenu", Engine.Scene);
		Open("MainMenu");
		Tap("Options");
		Assert.Equal("Options", Engine.Scene);
		Open("MainMenu");
		Tap("Exit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void OptionsSwitchAndSaveTheMinimapAndSoundAndTheLevelFollowsThem()
	{
		Open("Options");
		// A fresh install saves the minimap as "OFF". Each button is named for the current state,
		// and tapping it saves the opposite and removes that button.
		Assert.Equal("OFF", PlayerPrefs.GetString("MMStatus"));
		Tap("MapOff");
		Assert.Equal("ON", PlayerPrefs.GetString("MMStatus"));
		Assert.Null(Find("MapOff"));
		Tap("SoundOff");
		Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
		Tap("SoundOn");
		Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
		PlayerPrefs.SetString("Vechicle", "G1V1");
		Go("Location1");
		// The level reads the saved minimap status, so the map camera follows the last choice made
		// in Options.
		Assert.True(Find("MapCamera").camera.enabled);
		Go("Options");
		Tap("MapOn");
		Go("Location1");
		Assert.False(Find("MapCamera").camera.enabled);
		Go("Options");
		Tap("Back");
		Assert.Equal("MainMenu", Engine.Scene);
	}

	[Fact]
	public void SoundOnLetsTheGamePlayAndOffPausesIt()
	{
		Open("Options");
		Tap("SoundOff");
		Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
		Assert.False(AudioListener.pause);
		Tap("SoundOn");
		// "OFF" must pause all audio through AudioListener.
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void SpaceSlidesTheCarMenuBoxInAndOut()
	{
		Open("SelectCarMenu");
		Engine.Frame(null, "space");
		// The box slides from −200 towards 20. One frame in, it is at −195, and a second space
		// press slides it back to −200.
		Assert.Equal(-195, Engine.Drawn.Find(d => d.what == "Icon").rect.x);
		Wait(1);
		Assert.Equal(20, Engine.Drawn.Find(d => d.what == "Icon").rect.x);
		Engine.Frame(null, "space");
		Wait(1);
		Assert.Equal(-200, Engine.Drawn.Find(d => d.what == "Icon").rect.x);
	}

	[Fact]
	public void CarSelectionOpensLocationsOrThePanelStepsPagesAndShowsTotalsAndPaint()
	{
		// Saving BuyCar3 marks car 3 as bought, so only G1V3 shows its paint. On a fresh install,
		// both coin counters show 10000000.
		Open("SelectCarMenu", () => PlayerPrefs.SetInt("BuyCar3", 3));
		Assert.Equal("G1V3Paint", Find("G1V3").GetComponent<Renderer>().material.name);
		Assert.Equal("Unpainted", Find("G1V2").GetComponent<Renderer>().material.name);
		Assert.Equal("10000000", Find("GreenCoinText").guiText.text);
		Assert.Equal("10000000", Find("RedCoinText").guiText.text);
		Assert.Null(Find("Highlight"));
		Tap("Forward");
		Assert.Equal(17, Camera.main.transform.position.x);
		Go("SelectCarMenu");
		// The camera's page survives a reload of the menu.
		Assert.Equal(17, Camera.main.transform.position.x);
		Tap("Backward");
		// A bought car is saved as the vehicle and opens the location menu. An unbought one opens
		// the confirm panel, saves its number as Car and stays.
		Tap("G1V3");
		Assert.Equal("G1V3", PlayerPrefs.GetString("Vechicle"));
		Assert.Equal("SelectLocationMenu", Engine.Scene);
		Go("SelectCarMenu");
		Tap("G1V2");
		Assert.NotNull(Find("ConfirmPanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("Car"));
		Assert.Equal("SelectCarMenu", Engine.Scene);
		Go("SelectCarMenu");
		Tap("Back");
		Assert.Equal("MainMenu", Engine.Scene);
	}

	[Fact]
	public void YesBuysTheCarAtItsPriceAndNoClosesThePanel()
	{
		Open("SelectCarMenu");
		Tap("G1V3");
		Engine.Frame(null);
		Assert.Equal(10000000, PlayerPrefs.GetInt("GreenCoin"));
		Assert.Equal(10000000, PlayerPrefs.GetInt("RedCoin"));
		// After "No", the panel stays up for a moment and is gone within 0.5 s.
		Tap("No");
		Assert.NotNull(Find("ConfirmPanel"));
		Wait(0.5f);
		Assert.Null(Find("ConfirmPanel"));
		Tap("G1V3");
		Tap("Yes");
		// G1V3 costs 400000 green coins: 10000000 − 400000 = 9600000, with red untouched.
		Assert.Equal(9600000, PlayerPrefs.GetInt("GreenCoin"));
		Assert.Equal(10000000, PlayerPrefs.GetInt("RedCoin"));
		Assert.Equal(3, PlayerPrefs.GetInt("BuyCar3"));
		Assert.Equal("SelectLocationMenu", Engine.Scene);
	}

	[Fact]
	public void LocationSelectionOpensTheLevelAndGoesBack()
	{
		Open("SelectLocationMenu");
		PlayerPrefs.SetString("Vechicle", "G1V1");
		Tap("Forward");
		// Paging forward saves the camera x as "lx", which the menu restores on reload.
		Assert.Equal(17, PlayerPrefs.GetFloat("lx"));
		Go("SelectLocationMenu");
		Assert.Equal(17, Camera.main.transform.position.x);
		Tap("G2L2");
		Assert.Equal("Location8", Engine.Scene);
		// The tile G2L2 loads Location8 and saves 10 as Location.
		Assert.Equal(10, PlayerPrefs.GetInt("Location"));
		Engine.Frame(null);
		Go("SelectLocationMenu");
		Tap("Back");
		Assert.Equal("SelectCarMenu", Engine.Scene);
		Go("SelectLocationMenu");
		Engine.Frame(null, "escape");
		Assert.Equal("SelectCarMenu", Engine.Scene);
	}

	[Fact]
	public void PurchaseNeedsEnoughCoinsOfTheCarsColourAndOnlyACarTouchActs()
	{
		Open("SelectCarMenu");
		Tap("G1V2");
		Engine.Frame(null);
		PlayerPrefs.SetInt("RedCoin", 50);
		Tap("Yes");
		// With 50 red coins, "Yes" shows the not-enough message and spends nothing. With 100000,
		// the balance drops to 0, so G1V2 costs 100000 red.
		Assert.True(Find("NoEnoughCoins").guiTexture.enabled);
		Assert.False(Find("LikeToPurchase").guiTexture.enabled);
		Assert.Equal(50, PlayerPrefs.GetInt("RedCoin"));
		Assert.Equal("SelectCarMenu", Engine.Scene);
		PlayerPrefs.SetInt("RedCoin", 100000);
		Tap("Yes");
		Assert.Equal(0, PlayerPrefs.GetInt("RedCoin"));
		Assert.Equal(10000000, PlayerPrefs.GetInt("GreenCoin"));
		Assert.Equal(2, PlayerPrefs.GetInt("BuyCar2"));

		Open("SelectCarMenu");
		// A touch at the screen centre hits no car, so no panel opens and the saved vehicle stays
		// empty.
		Frame(TouchPhase.Began, 640, 360);
		Frame(TouchPhase.Ended, 640, 360);
		Assert.Null(Find("ConfirmPanel"));
		Assert.Equal("", PlayerPrefs.GetString("Vechicle"));
		Tap("G1V1");
		Assert.Equal("SelectLocationMenu", Engine.Scene);
		Engine.Frame(null);
		Frame(TouchPhase.Began, 640, 360);
		Frame(TouchPhase.Ended, 640, 360);
		Assert.Equal("SelectLocationMenu", Engine.Scene);
	}

	[Fact]
	public void CarMenuBackAndArrowsWaitForThePanelAndHoldTheirRange()
	{
		Open("SelectCarMenu");
		Tap("Backward");
		Engine.Frame(null);
		// The car pages run from 0 to 51: backward at 0 and a fourth forward step are both held.
		Assert.Equal(0, Camera.main.transform.position.x);
		for (int i = 0; i < 4; i++)
			Tap("Forward");
		Engine.Frame(null);
		Assert.Equal(51, Camera.main.transform.position.x);
		Go("SelectCarMenu");
		Assert.Equal(51, Camera.main.transform.position.x);
		Tap("G4V2");
		// While the panel from G4V2 is open, the arrows and Back are ignored.
		Tap("Backward");
		Tap("Back");
		Assert.Equal(51, Camera.main.transform.position.x);
		Assert.Equal("SelectCarMenu", Engine.Scene);
	}
}
