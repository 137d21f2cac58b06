/*
 * Checks scripts that no scene holds by building each one by hand inside Play, which loads a
 * "Test" scene from a delegate and registers any extra names as empty scenes so a script's scene
 * change has somewhere to land. Each test then feeds touches or idle frames through the Stage
 * helpers and reads back the scene name, the quit flag, textures, transforms or saved prefs. The
 * build delegates fill every field before the load, so the scripts start with their references
 * already set.
 */
using UnityEngine;
using Xunit;

// Jobs 16-19: the scripts that no scene holds, set up as a scene would set them up.
public class LooseScriptsTests : Stage
{
	[Fact]
	public void SingleButtonsOpenTheirSceneOrQuitShowingTheirPressedLook()
	{
		Play(() =>
		{
			HelpScript help = Scenes.Script<HelpScript>("Help");
			// Both textures sit at the viewport centre, and the test relies on a touch at 600,350
			// falling on them while 100,100 falls outside.
			help.helpButton = Scenes.Tex("help", 0.5f, 0.5f, null);
			help.helpClickButton = Scenes.Tex("helpClick", 0.5f, 0.5f, null);
			help.impact = Scenes.Clip("Click");
		}, "Help");
		// An Ended touch off the button must leave the scene at "Test".
		Frame(TouchPhase.Ended, 100, 100);
		Assert.Equal("Test", Engine.Scene);
		// While the touch is down on the button, the pressed texture shows.
		Frame(TouchPhase.Began, 600, 350);
		Assert.True(GameObject.Find("helpClick").guiTexture.enabled);
		Frame(TouchPhase.Ended, 600, 350);
		Assert.Equal("Help", Engine.Scene);

		Play(() =>
		{
			OptionsScript options = Scenes.Script<OptionsScript>("Options");
			options.optionsButton = Scenes.Tex("options", 0.5f, 0.5f, null);
			options.optionsClickButton = Scenes.Tex("optionsClick", 0.5f, 0.5f, null);
			options.impact = Scenes.Clip("Click");
		}, "Options");
		// An Ended with no Began before it on the button does not load the scene.
		Frame(TouchPhase.Ended, 600, 350);
		Assert.Equal("Test", Engine.Scene);
		Frame(TouchPhase.Began, 600, 350);
		// Options is checked the other way round: its normal texture is hidden while pressed.
		Assert.False(GameObject.Find("options").guiTexture.enabled);
		Frame(TouchPhase.Ended, 600, 350);
		Assert.Equal("Options", Engine.Scene);

		Play(() =>
		{
			ExitScript exit = Scenes.Script<ExitScript>("Exit");
			exit.exitButton = Scenes.Tex("exit", 0.5f, 0.5f, null);
			exit.exitClickButton = Scenes.Tex("exitClick", 0.5f, 0.5f, null);
			exit.impact = Scenes.Clip("Click");
		});
		Frame(TouchPhase.Ended, 600, 350);
		Assert.False(Engine.Quit);
		Frame(TouchPhase.Began, 600, 350);
		Frame(TouchPhase.Ended, 600, 350);
		Assert.True(Engine.Quit);

		Play(() =>
		{
			// CloseMenu gets no field here, so the test expects it to work from an object named
			// "Close" alone.
			Scenes.Tex("Close", 0.5f, 0.5f, null);
			new GameObject("CloseMenu").AddComponent(typeof(CloseMenu));
		});
		GUITexture close = GameObject.Find("Close").guiTexture;
		// A Stationary touch on the button swaps in the CloseClick texture. An Ended touch off it
		// does not quit, and an Ended touch on it restores the texture and quits.
		Frame(TouchPhase.Stationary, 600, 350);
		Assert.Equal("CloseClick", close.texture.name);
		Frame(TouchPhase.Ended, 100, 100);
		Assert.False(Engine.Quit);
		Frame(TouchPhase.Ended, 600, 350);
		Assert.Equal("Close", close.texture.name);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void CamerasFollowTheirTarget()
	{
		// These locals are declared outside the delegate so the build can assign them and the
		// asserts can read them afterwards.
		GameObject target = null;
		SmoothFollow dead = null;
		FollowCamera behind = null;
		Camera view = null;
		Play(() =>
		{
			target = new GameObject("Car");
			target.transform.position = new Vector3(1.3f, 0, 0);
			dead = Scenes.Add<SmoothFollow>(new GameObject("DeadZone"));
			dead.transform.position = new Vector3(1, 0, -10);
			dead.target = target.transform;
			behind = Scenes.Add<FollowCamera>(new GameObject("Behind"));
			behind.target = target.transform;
			behind.transform.position = new Vector3(7, -1, 0);
			GameObject offset = new GameObject("Offset");
			view = Scenes.Add<Camera>(offset);
			Scenes.Add<CameraSmoothFollow>(offset).target = target.transform;
			view.GetComponent<CameraSmoothFollow>().xOffset = 0.25f;
			view.GetComponent<CameraSmoothFollow>().yOffset = 0.75f;
		});
		Wait(0.1f);
		// The target is only 0.3 from the dead-zone camera on x, so after 0.1 s that camera must
		// not have moved.
		Assert.Equal(1, dead.transform.position.x);
		Assert.True(view.WorldToViewportPoint(target.transform.position).x > 0.45f);

		target.transform.position = new Vector3(5, 3, 4);
		// Turning 90° about Y makes the target's forward +X.
		target.transform.rotation = Quaternion.Euler(0, 90, 0);
		Wait(4);
		Assert.InRange(dead.transform.position.x, 4.5f, 5);
		Assert.InRange(dead.transform.position.y, 2.5f, 3);
		Assert.Equal(-10, dead.transform.position.z);
		// The expected (-5, 4, 4) is the target (5, 3, 4) moved 10 back along its new forward and
		// 1 up: 5 − 10 = −5 and 3 + 1 = 4.
		Assert.Equal(-5, behind.transform.position.x, 2);
		Assert.Equal(4, behind.transform.position.y, 2);
		Assert.Equal(4, behind.transform.position.z, 2);
		// The camera's forward must match the unit direction to the target to 3 decimals, so it is
		// looking straight at the car.
		Vector3 back = target.transform.position - behind.transform.position;
		Vector3 looking = behind.transform.rotation * Vector3.forward - back.normalized;
		Assert.Equal(0, looking.magnitude, 3);
		Vector3 seen = view.WorldToViewportPoint(target.transform.position);
		// CameraSmoothFollow must settle the target at its configured xOffset and yOffset in
		// viewport space.
		Assert.Equal(0.25f, seen.x, 2);
		Assert.Equal(0.75f, seen.y, 2);
	}

	[Fact]
	public void SelectorsStepWithinTheirRangeAndKeepTheirPlace()
	{
		LocGameMenuControl arrows = null;
		Play(() =>
		{
			arrows = Scenes.Script<LocGameMenuControl>("Main Camera");
			arrows.forwardButton = Scenes.Tex("forward", 0.9f, 0.2f, null);
			arrows.forwardClickButton = Scenes.Tex("forwardClick", 0.9f, 0.2f, null);
			arrows.backwardButton = Scenes.Tex("backward", 0.1f, 0.2f, null);
			arrows.backwardClickButton = Scenes.Tex("backwardClick", 0.1f, 0.2f, null);
			arrows.impact = Scenes.Clip("Click");
		});
		for (int i = 0; i < 4; i++)
		{
			Frame(TouchPhase.Began, 1150, 140);
			Frame(TouchPhase.Ended, 1150, 140);
		}
		// Four forward taps give 51, three steps of 17 from 0, so the fourth tap is held at the
		// top of the range.
		Assert.Equal(51, arrows.transform.position.x);
		// A Began alone on the backward button steps back 17, so the step happens on Began.
		Frame(TouchPhase.Began, 130, 140);
		Assert.Equal(34, arrows.transform.position.x);
		// Save then Load must restore every coordinate exactly, not just x.
		arrows.transform.position = new Vector3(17, 2, -10.41f);
		arrows.Save();
		arrows.transform.position = new Vector3(0, 0, 0);
		arrows.Load();
		Assert.Equal(new Vector3(17, 2, -10.41f), arrows.transform.position);

		SwipeMenu swipe = null;
		Play(() => swipe = Scenes.Add<SwipeMenu>(new GameObject("Strip")));
		Frame(TouchPhase.Began, 600, 300);
		// A 10-pixel drag neither moves the strip nor starts a swipe.
		Frame(TouchPhase.Moved, 590, 300);
		Frame(TouchPhase.Ended, 590, 300);
		Assert.Equal(0, swipe.transform.position.x);
		Assert.False(swipe.swiping);
		for (int i = 0; i < 5; i++)
		{
			Frame(TouchPhase.Began, 600, 300);
			Frame(TouchPhase.Moved, 560, 310);
			Frame(TouchPhase.Ended, 560, 310);
		}
		Assert.True(swipe.swiping);
		// Five 40-pixel leftward drags give 68, four steps of 17, so the fifth is held at the end.
		Assert.Equal(68, swipe.transform.position.x);
		Wait(1.1f);
		Assert.False(swipe.swiping);
		Frame(TouchPhase.Began, 600, 300);
		Frame(TouchPhase.Moved, 640, 300);
		// A rightward drag steps back on Moved alone, without an Ended touch.
		Assert.Equal(51, swipe.transform.position.x);
	}

	[Fact]
	public void ResetLeavesNoSave()
	{
		Play(() => new GameObject("Reset").AddComponent(typeof(DeletePrefrences)));
		PlayerPrefs.SetInt("GreenCoin", 5);
		PlayerPrefs.SetString("Vechicle", "G1V2");
		// Prefs are written after the load, so the clearing must happen during a frame.
		Engine.Frame(null);
		Assert.Empty(PlayerPrefs.All);
	}
}
