using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 6-15 in a level of the player's, then the rules that driving and the end of a run rest on.
public class LevelTests : Stage
{
	/// <summary>
	/// Printed lines, kept only once Drive has hooked Engine.Print after Open returns, so lines
	/// printed while the scene loads are not here; tests look here for lines such as Game Over.
	/// </summary>
	readonly List<string> log = new List<string>();

	// Location1 with the first car, as location selection leaves it.
	PlayerCar_Script Drive()
	{
		Open("Location1", () =>
		{
			PlayerPrefs.SetString("Vechicle", "G1V1");
			PlayerPrefs.SetInt("Location", 3);
		});
		Engine.Print = log.Add;
		return Find("G1V1(Clone)").GetComponent<PlayerCar_Script>();
	}

	static void TimeUp()
	{
		// One second left plus two frames is what the tests rely on to reach the end-of-run
		// screens.
		Find("Timer").GetComponent<GameOverTimer>().myTimer = 1;
		Engine.Frame(null);
		Engine.Frame(null);
	}

	[Fact]
	public void PlayerPlaysFromTheMainMenuIntoALevel()
	{
		StringWriter output = new StringWriter();
		// Each input line is one host command; the last is no command, so the output has to name
		// it as unknown.
		Program.Run(null, new StringReader("tap 700 520\ntap 280 504\ntap 280 504\nwait 1\nscreen\nfly\n"), output);
		string shown = output.ToString();
		Assert.Contains("loaded Location1", shown);
		// Rect text keeps at most two decimals, and a GUIText rect has no size, hence the two
		// zeros.
		Assert.Contains("Timer (588.8, 676.8, 0, 0) \"0:48\"", shown);
		Assert.Contains("unknown command: fly", shown);
	}

	[Fact]
	public void LevelSpawnsTheChosenCarAndTheCameraFollowsIt()
	{
		Open("Location5", () => PlayerPrefs.SetString("Vechicle", "G2V3"));
		GameObject car = Find("G2V3(Clone)");
		Assert.Null(Find("G1V1(Clone)"));
		// Nothing moves by itself, so the car is placed by hand; half a second later the camera
		// should sit one unit right of it and one unit above it.
		car.transform.position = new Vector3(30, 2, 0);
		Wait(0.5f);
		Assert.Equal(31, Camera.main.transform.position.x, 2);
		Assert.Equal(3, Camera.main.transform.position.y, 2);
	}

	[Fact]
	public void DrivingTurnsTouchesIntoTorqueSmokeJumpNeedleAndSound()
	{
		PlayerCar_Script car = Drive();
		Touch("Accelator", TouchPhase.Moved);
		Assert.Equal(100, car.BackLeftWheel.motorTorque);
		Assert.True(car.smokeL.particleEmitter.emit);
		Assert.True(car.audio.pitch > 2);
		// A touch ending elsewhere on the screen must not release the held pedal, so torque and
		// smoke stay.
		Frame(TouchPhase.Ended, 600, 300, 1);
		Assert.Equal(100, car.BackLeftWheel.motorTorque);
		Assert.True(car.smokeL.particleEmitter.emit);
		Touch("Accelator", TouchPhase.Ended);
		Assert.Equal(0, car.BackLeftWheel.motorTorque);
		Assert.False(car.smokeL.particleEmitter.emit);
		Touch("Brake", TouchPhase.Moved);
		Assert.Equal(-100, car.FrontLeftWheel.motorTorque);
		Frame(TouchPhase.Ended, 600, 300, 1);
		Assert.Equal(-100, car.FrontLeftWheel.motorTorque);
		Touch("Brake", TouchPhase.Ended);
		Touch("Jump", TouchPhase.Began);
		Assert.Equal(14, car.rigidbody.velocity.y);
		Engine.Frame(null);
		Assert.Equal(36, Engine.Drawn.Find(d => d.what == "Needle").angle, 2);
		Assert.Equal(-0.4f, Find("MeshFL").transform.position.y, 3);
		Assert.Equal(-0.4f, Find("MeshBR").transform.position.y, 3);
		// With the end-of-run flag set, the next frame stops driving: brake torque 20 and no motor
		// torque.
		GameOverMenu.gameOverActive = true;
		Engine.Frame(null);
		Assert.Equal(20, car.BackLeftWheel.brakeTorque);
		Assert.Equal(0, car.FrontLeftWheel.motorTorque);
	}

	[Fact]
	public void BrakeWhileRollingForwardBrakesJumpNeedsGroundAndSpeedIsCapped()
	{
		PlayerCar_Script car = Drive();
		// The car moves from x 1 to x 3 between two brake touches, so it is rolling forward and
		// the pedal brakes with torque 400 instead of reversing.
		car.transform.position = new Vector3(1, 0, 0);
		Touch("Brake", TouchPhase.Moved);
		car.transform.position = new Vector3(3, 0, 0);
		Touch("Brake", TouchPhase.Moved);
		Assert.Equal(400, car.BackLeftWheel.brakeTorque);
		// Lifted to y 10, the wheels reach no ground, so the jump leaves vertical speed at 0.
		car.transform.position = new Vector3(3, 10, 0);
		Touch("Jump", TouchPhase.Began);
		Assert.Equal(0, car.rigidbody.velocity.y);
		car.rigidbody.velocity = new Vector3(30, 0, 0);
		Engine.Frame(null);
		Assert.Equal(20, car.rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void CoinsAddToTheSavedTotalsAndTheHud()
	{
		Drive();
		Engine.Trigger(Find("Frame"), Find("GreenCoin1"), true);
		Engine.Trigger(Find("Frame"), Find("RedCoin1"), true);
		Engine.Frame(null);
		Assert.Equal(1, PlayerPrefs.GetInt("GreenCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("RedCoin"));
		Assert.Equal("1", Find("GreenCoinText").guiText.text);
		Assert.Equal("1", Find("RedCoinText").guiText.text);
		foreach (string coin in new[] { "Green", "Red" })
		{
			Rect number = Find(coin + "CoinText").guiText.GetScreenRect();
			Assert.True(Find(coin + "CoinBar").guiTexture.HitTest(new Vector3(number.x, number.y, 0)));
		}
		Assert.False(Find("GreenCoin1").GetComponent<Renderer>().enabled);
		Wait(0.6f);
		Assert.Null(Find("GreenCoin1"));
		Assert.Null(Find("RedCoin1"));
	}

	[Fact]
	public void FuelDrainsWarnsEndsTheRunAndRefills()
	{
		Drive();
		Wait(3.1f);
		// After 3.1 s health is 0.98, and the green bar is a quarter of the 1280-pixel screen
		// times health: 0.25 times 1280 times 0.98 gives 313.6 pixels.
		Assert.Equal(0.98f, FuelBarScript.health, 3);
		Assert.Equal(0.25f * 1280 * 0.98f, Find("FuelBarGreen").guiTexture.pixelInset.width, 1);
		FuelBarScript.health = 0.39f;
		bool blinked = false;
		for (int i = 0; i < 500 && !blinked; i++)
		{
			Engine.Frame(null);
			blinked = Find("LowFuel").guiTexture.enabled;
		}
		Assert.True(blinked);
		Engine.Trigger(Find("Frame"), Find("FuelCan"), true);
		// Compared exactly: the can sets health to 1.02, the same value a retry gives.
		Assert.Equal(1.02f, FuelBarScript.health);
		FuelBarScript.health = 0.2f;
		Wait(3.1f);
		Assert.NotNull(Find("GameOverText"));
		Assert.Null(Find("GUIElements"));
	}

	[Fact]
	public void TimerCountsDownAndEndsTheRun()
	{
		Drive();
		// 75.42 seconds show as 1:15, that is one minute and 15 whole seconds with the fraction
		// dropped.
		Find("Timer").GetComponent<GameOverTimer>().myTimer = 75.42f;
		Engine.Frame(null);
		Assert.Equal("1:15", Find("Timer").guiText.text);
		TimeUp();
		Assert.NotNull(Find("GameOverText"));
		Assert.Null(Find("Timer"));
		Assert.Contains("Game Over", log);
	}

	[Fact]
	public void FinishShowsLevelCompleteAndDropsSpheresThatVanishInTheDeadZones()
	{
		Drive();
		Engine.Trigger(Find("Frame"), Find("FinishObject"), true);
		Assert.NotNull(Find("LevelCompleteText"));
		Assert.NotNull(Find("FrameGreen"));
		Assert.Null(Find("GameOverText"));
		Wait(3.1f);
		GameObject sphere = Find("Sphere(Clone)");
		Assert.Equal(new Vector3(100, 6, 0), sphere.transform.position);
		Engine.Trigger(sphere, Find("DeadZoneBox2"), true);
		Engine.Frame(null);
		Assert.Null(Find("Sphere(Clone)"));
	}

	[Fact]
	public void TheEndThatCameFirstStays()
	{
		// A finish followed by empty fuel keeps Level Complete; in a fresh run, time running out
		// followed by a finish keeps Game Over.
		Drive();
		Engine.Trigger(Find("Frame"), Find("FinishObject"), true);
		FuelBarScript.health = 0.2f;
		Wait(3.1f);
		Assert.NotNull(Find("LevelCompleteText"));
		Assert.Null(Find("GameOverText"));

		Drive();
		TimeUp();
		Engine.Trigger(Find("Frame"), Find("FinishObject"), true);
		Assert.NotNull(Find("GameOverText"));
		Assert.Null(Find("LevelCompleteText"));
	}

	[Fact]
	public void EndMenuShowsTheSavedTotalsAndRetriesOrLeavesWithFullFuelAndTime()
	{
		Drive();
		PlayerPrefs.SetInt("GreenCoin", 7);
		PlayerPrefs.SetInt("RedCoin", 9);
		TimeUp();
		Assert.Equal("7", Find("GreenText").guiText.text);
		Assert.Equal("9", Find("RedText").guiText.text);
		FuelBarScript.health = 0.5f;
		Time.timeScale = 0.5f;
		Tap("EndRetry");
		Assert.Equal("Location1", Engine.Scene);
		Assert.Equal(1.02f, FuelBarScript.health);
		Assert.Equal(1, Time.timeScale);
		Engine.Frame(null);
		TimeUp();
		Tap("EndMain");
		Assert.Equal("SelectLocationMenu", Engine.Scene);
	}

	[Fact]
	public void PauseFreezesTimeAndItsMenuResumesOrLeaves()
	{
		Drive();
		Tap("PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("PauseMenu"));
		Assert.Null(Find("GUIElements"));
		Touch("PauseSettings", TouchPhase.Began);
		Assert.True(Find("PauseSettingsClick").guiTexture.enabled);
		Assert.False(Find("PauseSettings").guiTexture.enabled);
		Touch("PauseSettings", TouchPhase.Ended);
		Tap("PauseClose");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("PauseMenu"));
		Assert.NotNull(Find("GUIElements"));
		Tap("PauseButton");
		Tap("PauseMain");
		Assert.Equal("SelectLocationMenu", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimerAndFuelAndRetryLoadsTheStoredLevel()
	{
		Drive();
		Tap("PauseButton");
		GameOverTimer timer = Find("Timer").GetComponent<GameOverTimer>();
		float left = timer.myTimer, fuel = FuelBarScript.health;
		Wait(4);
		Assert.Equal(left, timer.myTimer);
		Assert.Equal(fuel, FuelBarScript.health);
		// With 5 saved, retry loads Location3, just as Drive's saved 3 gave Location1, so the
		// saved number is not the scene's number.
		PlayerPrefs.SetInt("Location", 5);
		Tap("PauseRetry");
		Assert.Equal("Location3", Engine.Scene);
	}

	[Fact]
	public void BombButtonThrowsOneGrenadeThatExplodesOrBurstsOnAHit()
	{
		PlayerCar_Script car = Drive();
		// Held across frames, even past a touch ending elsewhere, the button throws only one
		// grenade and shows its pressed picture until released on it.
		Touch("BombButton", TouchPhase.Stationary);
		Touch("BombButton", TouchPhase.Stationary);
		Assert.Equal("ReverseClick", Find("BombButton").guiTexture.texture.name);
		Frame(TouchPhase.Ended, 600, 300, 1);
		Touch("BombButton", TouchPhase.Stationary);
		Assert.Single(Engine.Objects, o => o.name == "Grenade(Clone)");
		Assert.Equal(new Vector3(0, 0, 10), Find("Grenade(Clone)").GetComponent<Rigidbody>().velocity);
		Touch("BombButton", TouchPhase.Ended);
		Assert.Equal("Reverse", Find("BombButton").guiTexture.texture.name);
		// Left alone, the grenade is gone after 5.1 s and the car is left rising at 10.
		Wait(5.1f);
		Assert.Null(Find("Grenade(Clone)"));
		Assert.Equal(10, car.rigidbody.velocity.y, 3);

		Touch("BombButton", TouchPhase.Stationary);
		// A ground hit makes the grenade burst on the next frame, and its explosion is gone within
		// 3.1 s.
		Engine.Collide(Find("Grenade(Clone)"), Find("Ground"), 8);
		Engine.Frame(null);
		Assert.Null(Find("Grenade(Clone)"));
		Assert.NotNull(Find("Explosion(Clone)"));
		Wait(3.1f);
		Assert.Null(Find("Explosion(Clone)"));

		// A hit of 2 leaves the car silent and one of 6 plays its sound, so the threshold lies
		// between them.
		Engine.Collide(Find("Frame"), Find("Ground"), 2);
		Assert.False(car.audio.isPlaying);
		Engine.Collide(Find("Frame"), Find("Ground"), 6);
		Assert.True(car.audio.isPlaying);
	}

	[Fact]
	public void CameraZoneGroundLogMenuLookAndExhaust()
	{
		Drive();
		Engine.Trigger(Find("Frame"), Find("CameraZone"), true);
		Assert.True(Find("ZoneCamera").camera.enabled);
		Assert.False(Find("Main Camera").camera.enabled);
		Engine.Trigger(Find("Frame"), Find("CameraZone"), false);
		Assert.False(Find("ZoneCamera").camera.enabled);
		Assert.True(Find("Main Camera").camera.enabled);
		Engine.Trigger(Find("Frame"), Find("Ground"), true);
		Assert.Contains("Touched the ground!", log);
		// Holding Menu shows its pressed picture and prints Settings Menu; releasing it restores
		// the plain picture.
		Touch("Menu", TouchPhase.Stationary);
		Assert.Equal("MenuClick", Find("Menu").guiTexture.texture.name);
		Assert.Contains("Settings Menu", log);
		Touch("Menu", TouchPhase.Ended);
		Assert.Equal("Menu", Find("Menu").guiTexture.texture.name);
		Assert.False(Find("Exhaust").particleEmitter.emit);
	}
}
