/*
 * Builds every scene in code. Register lists builder methods in build order, and Engine runs the
 * chosen one when that scene loads, creating GameObjects, adding components and filling the
 * scripts' public fields. Small helpers make plain objects, GUI textures, two-state buttons, texts
 * and cameras, while Set and Wire fill fields by name through reflection. The two menus share the
 * page layout and the coin totals. All 24 locations share one builder, which also makes 24 car
 * prefabs and the sphere, grenade, explosion and skid prefabs; these stay out of the scene, and
 * the cars are handed to LoadCar.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the real scripts, in place of the editor's scene files,
/// and registered in build order so that LoadLevel by name and by index both land. Pictures,
/// clips and materials are blank stand-ins with names.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Registration order is the build index: MainMenu 0, SelectCarMenu 1, SelectLocationMenu
		// 2, Location1 to Location24 at 3 to 26, and Options 27. Location5, for example, has index
		// 7.
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("SelectCarMenu", SelectCarMenu);
		Engine.Register("SelectLocationMenu", SelectLocationMenu);
		for (int i = 1; i <= 24; i++)
			Engine.Register("Location" + i, Location);
		Engine.Register("Options", Options);
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// The parent is set before the local position, so x, y and z are relative to the parent;
		// with no parent they are world coordinates.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Obj(string name) { return Obj(name, null, 0, 0, 0); }

	public static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }

	// A script on an object of its own, with the AudioSource that plays its clips.
	public static T Script<T>(string name) where T : Component
	{
		GameObject go = Obj(name);
		Add<AudioSource>(go);
		return Add<T>(go);
	}

	/// <summary>
	/// Clips last 0.5 s, which at 1/50 s a frame is 25 frames for anything that waits out a clip.
	/// </summary>
	public static AudioClip Clip(string name) { return new AudioClip { name = name, length = 0.5f }; }

	static Texture2D Picture(string name) { return new Texture2D { name = name }; }

	public static GUITexture Tex(string name, float x, float y, GameObject parent)
	{
		GUITexture t = Add<GUITexture>(Obj(name, parent, x, y, 0));
		// The texture takes the object's name, which is what the screen command prints for it.
		t.texture = Picture(name);
		return t;
	}

	// A button and, hidden until pressed, its pressed look at the same place.
	static GUITexture Button(string name, float x, float y, GameObject parent, out GUITexture pressed)
	{
		pressed = Tex(name + "Click", x, y, parent);
		// The pressed look starts disabled, so screen lists only the normal button until the
		// pressed one is enabled.
		pressed.enabled = false;
		return Tex(name, x, y, parent);
	}

	static GameObject Text(string name, float x, float y, GameObject parent)
	{
		GameObject go = Obj(name, parent, x, y, 0);
		// Texts start empty rather than null, so screen shows "" for them.
		Add<GUIText>(go).text = "";
		return go;
	}

	static GameObject Camera(string name, float x, float y, float z)
	{
		GameObject go = Obj(name, null, x, y, z);
		Add<Camera>(go);
		return go;
	}

	static GameObject MainCamera(float z)
	{
		GameObject go = Camera("Main Camera", 0, 0, z);
		// MainCamera is the tag that Unity's Camera.main looks up.
		go.tag = "MainCamera";
		return go;
	}

	/// <summary>
	/// GetField finds only a public field of that exact name. For a name the script lacks it
	/// returns null, and SetValue then throws a NullReferenceException, so Set is for fields known
	/// to exist and Wire checks first.
	/// </summary>
	static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

	// Sets each field of the script that is named in the table.
	static void Wire(object script, Dictionary<string, object> table)
	{
		foreach (KeyValuePair<string, object> entry in table)
			if (script.GetType().GetField(entry.Key) != null)
				Set(script, entry.Key, entry.Value);
	}

	// The 24 cars or tiles: four pages of six, page g centred at x = 17 (g - 1).
	static GameObject PageItem(string name, int g, int v)
	{
		// Column (v - 1) % 3 puts x at -5, 0 or 5 from the page centre. Items v 1 to 3 sit on the
		// top row at y 2 and v 4 to 6 on the bottom row at y -2. For g = 2, v = 5 this gives x =
		// 17 + 5 - 5 = 17 and y = -2.
		GameObject go = Obj(name, null, 17 * (g - 1) + 5 * ((v - 1) % 3) - 5, v <= 3 ? 2 : -2, 0);
		// Each box is 2.5 by 2, narrower than the 5-unit column step and lower than the 4-unit row
		// step, so neighbouring items never overlap.
		Add<BoxCollider>(go).size = new Vector3(2.5f, 2, 1);
		return go;
	}

	static void CoinTotals()
	{
		// Both menus build the totals the same way, with all four pieces at the screen centre.
		CarMenuCoinScore coins = Add<CarMenuCoinScore>(Obj("CoinTotals"));
		coins.greenCoinTextUi = Text("GreenCoinText", 0.5f, 0.5f, null);
		coins.redCoinTextUi = Text("RedCoinText", 0.5f, 0.5f, null);
		coins.greenCoinTexture = Tex("GreenCoinTexture", 0.5f, 0.5f, null);
		coins.redCoinTexture = Tex("RedCoinTexture", 0.5f, 0.5f, null);
	}

	static void MainMenu()
	{
		AudioClip click = Clip("Click");
		MainCamera(-10);
		PlayScript play = Script<PlayScript>("MainMenu");
		play.mainMenuBackground = Tex("MenuBackground", 0.5f, 0.5f, null);
		// Button returns the normal texture and writes the pressed one straight into the script's
		// out field, so one call sets both.
		play.playButton = Button("Play", 0.5f, 0.8f, null, out play.playClickButton);
		play.optionsButton = Button("Options", 0.5f, 0.5f, null, out play.optionsClickButton);
		play.exitButton = Button("Exit", 0.5f, 0.15f, null, out play.exitClickButton);
		play.impact = click;
		GameObject background = Obj("Background");
		Add<Renderer>(background).material = new Material { name = "Background" };
		Add<ScrollBackground>(background).Speed = 0.1f;
		FadeInAndOutScript fade = Add<FadeInAndOutScript>(Obj("Fade"));
		fade.blackScreen = Picture("BlackScreen");
		fade.fadeTime = 1;
	}

	static void Options()
	{
		MainCamera(-10);
		OptionsMenu options = Script<OptionsMenu>("OptionsMenu");
		options.mainMenuBackground = Tex("OptionsBackground", 0.5f, 0.5f, null);
		options.OptionMenu = Tex("OptionMenu", 0.5f, 0.5f, null);
		options.MiniMapMenu = Tex("MiniMapMenu", 0.5f, 0.55f, null);
		options.SoundMenu = Tex("SoundMenu", 0.5f, 0.45f, null);
		options.backButton = Button("Back", 0.1f, 0.1f, null, out options.backClickButton);
		options.OnMapButton = Tex("MapOn", 0.5f, 0.55f, null);
		options.OffMapButton = Tex("MapOff", 0.5f, 0.55f, null);
		options.OnSoundButton = Tex("SoundOn", 0.5f, 0.45f, null);
		options.OffSoundButton = Tex("SoundOff", 0.5f, 0.45f, null);
		options.impact = Clip("Click");
	}

	static void SelectCarMenu()
	{
		AudioClip click = Clip("Click");
		GameObject camera = MainCamera(-10.41f);
		// One loading screen object is shared, and ConfirmPanel and SelectCar both get it.
		GUITexture loading = Tex("LoadingScreen", 0, 0, null);
		LoadCarTextures paint = Add<LoadCarTextures>(Obj("CarTextures"));
		for (int g = 1; g <= 4; g++)
			for (int v = 1; v <= 6; v++)
			{
				string name = "G" + g + "V" + v;
				GameObject car = PageItem(name, g, v);
				Add<Renderer>(car).material = new Material { name = "Unpainted" };
				// G1V1 keeps the unpainted material and sets no fields. Every other car fills two
				// LoadCarTextures fields named from its lowercased name: for G2V3 these are g2v3
				// and g2v3Material.
				if (name == "G1V1")
					continue;
				Set(paint, name.ToLowerInvariant(), car);
				Set(paint, name.ToLowerInvariant() + "Material", new Material { name = name + "Paint" });
			}
		GameObject panel = Obj("ConfirmPanel");
		Add<AudioSource>(panel);
		ConfirmPanel confirm = Add<ConfirmPanel>(panel);
		confirm.confirmPanel = Tex("Panel", 0.5f, 0.5f, panel);
		confirm.likeToPurchase = Tex("LikeToPurchase", 0.5f, 0.5f, panel);
		confirm.noEnoughCoins = Tex("NoEnoughCoins", 0.5f, 0.5f, panel);
		confirm.yesUnClick = Button("Yes", 0.5f, 0.6f, panel, out confirm.yesClick);
		confirm.noUnClick = Button("No", 0.5f, 0.6f, panel, out confirm.noClick);
		confirm.loadingScreen = loading;
		confirm.impact = click;
		// The panel is built whole and then deactivated. The engine wakes only scripts on active
		// objects after the build, so ConfirmPanel gets no Awake at load.
		panel.SetActive(false);
		SelectCar select = Script<SelectCar>("SelectCar");
		select.loadingScreen = loading;
		select.impact = click;
		// SelectCar, SCBack and the arrow control all hold this same panel object.
		select.confirmPanelGUI = panel;
		SCBack back = Script<SCBack>("SCBack");
		back.backButton = Button("Back", 0.08f, 0.92f, null, out back.backClickButton);
		back.impact = click;
		back.popupActive = panel;
		CoinTotals();
		Add<AudioSource>(camera);
		CarGameMenuControl arrows = Add<CarGameMenuControl>(camera);
		arrows.forwardButton = Button("Forward", 0.95f, 0.5f, null, out arrows.forwardClickButton);
		arrows.backwardButton = Button("Backward", 0.05f, 0.5f, null, out arrows.backwardClickButton);
		arrows.popupActive = panel;
		arrows.impact = click;
		CarMenuScript box = Add<CarMenuScript>(Obj("CarMenu"));
		box.icon = Picture("Icon");
		box.icon2 = Picture("Icon2");
		box.blankSkin = new GUISkin { name = "Blank" };
		Add<SelectedCarHighlight>(Obj("Highlight"));
	}

	static void SelectLocationMenu()
	{
		AudioClip click = Clip("Click");
		GameObject camera = MainCamera(-10.41f);
		for (int g = 1; g <= 4; g++)
			for (int v = 1; v <= 6; v++)
				PageItem("G" + g + "L" + v, g, v);
		SelectLocation select = Script<SelectLocation>("SelectLocation");
		select.loadingScreen = Tex("LoadingScreen", 0, 0, null);
		select.impact = click;
		SLBack back = Script<SLBack>("SLBack");
		back.backButton = Button("Back", 0.08f, 0.92f, null, out back.backClickButton);
		back.impact = click;
		Add<ExitScene>(Obj("ExitScene"));
		CoinTotals();
		Add<AudioSource>(camera);
		CarGameLocMenuControl arrows = Add<CarGameLocMenuControl>(camera);
		arrows.forwardButton = Button("Forward", 0.95f, 0.5f, null, out arrows.forwardClickButton);
		arrows.backwardButton = Button("Backward", 0.05f, 0.5f, null, out arrows.backwardClickButton);
		arrows.impact = click;
	}

	static void Location()
	{
		AudioClip click = Clip("Click");
		GameObject camera = MainCamera(-10);
		Add<FollowObject>(camera);
		Camera("MapCamera", 0, 30, -10);
		GameObject zoneCamera = Camera("ZoneCamera", 40, 0, -10);
		// ZoneCamera starts off. The CameraZone trigger below names it as the camera to enable and
		// the main camera as the one to disable.
		zoneCamera.camera.enabled = false;

		GameObject controls = Obj("GUIElements");
		GUITexture unused;
		// The pressed looks of these three controls are created disabled, and no script keeps
		// them.
		Button("Accelator", 0.9f, 0.1f, controls, out unused);
		Button("Brake", 0.1f, 0.1f, controls, out unused);
		Button("Jump", 0.1f, 0.35f, controls, out unused);
		// BombButton and Menu take their textures from Resources.Load instead of Picture, so
		// screen shows whatever that load returns for them.
		Tex("BombButton", 0.285f, 0.1f, controls).texture = (Texture)Resources.Load("Reverse");
		GUITexture menu = Tex("Menu", 0.1f, 0.8f, controls);
		menu.texture = (Texture)Resources.Load("Menu");
		Add<SettingsMenu>(menu.gameObject);
		PauseMenu pause = Script<PauseMenu>("Pause");
		// The pause button sits under GUIElements with the driving controls, while the four
		// buttons of the pause menu itself go under PauseMenu.
		pause.exitButton = Button("PauseButton", 0.85f, 0.85f, controls, out pause.exitButtonClick);
		GameObject pauseMenu = Obj("PauseMenu");
		pause.MainButton = Button("PauseMain", 0.5f, 0.5f, pauseMenu, out pause.MainClickButton);
		pause.RetryButton = Button("PauseRetry", 0.5f, 0.5f, pauseMenu, out pause.RetryClickButton);
		pause.SettingsButton = Button("PauseSettings", 0.5f, 0.5f, pauseMenu, out pause.SettingsClickButton);
		pause.CloseButton = Button("PauseClose", 0.5f, 0.5f, pauseMenu, out pause.CloseClickButton);
		pause.impact = click;

		GameObject end = Obj("GameOverMenu");
		Add<AudioSource>(end);
		GameOverMenu over = Add<GameOverMenu>(end);
		over.FrameGreen = Tex("FrameGreen", 0.5f, 0.5f, end);
		over.FrameRed = Tex("FrameRed", 0.5f, 0.5f, end);
		over.GreenCoin = Tex("GreenCoin", 0.5f, 0.5f, end);
		over.RedCoin = Tex("RedCoin", 0.5f, 0.5f, end);
		over.GameOverText = Tex("GameOverText", 0.5f, 0.5f, end);
		over.LevelCompleteText = Tex("LevelCompleteText", 0.5f, 0.5f, end);
		over.greenText = Text("GreenText", 0.5f, 0.5f, end);
		over.redText = Text("RedText", 0.5f, 0.5f, end);
		over.MainButton = Button("EndMain", 0.5f, 0.5f, end, out over.MainClickButton);
		over.RetryButton = Button("EndRetry", 0.5f, 0.5f, end, out over.RetryClickButton);
		over.gameOverMenu = end;
		over.impact = click;
		// Both frames and both headings start hidden, so neither result shows until a script turns
		// one on.
		foreach (GUITexture hidden in new[] { over.FrameGreen, over.FrameRed, over.GameOverText, over.LevelCompleteText })
			hidden.gameObject.SetActive(false);

		GameObject fuel = Obj("FuelBar");
		Tex("FuelBarRed", 0.02f, 0.93f, fuel);
		Tex("FuelBarGreen", 0.02f, 0.93f, fuel);
		Tex("FuelBarGui", 0.02f, 0.93f, fuel);
		Tex("LowFuel", 0.5f, 0.5f, fuel);
		GameObject timer = Text("Timer", 0.45f, 0.97f, null);
		GameObject hud = Obj("CoinHUD");
		CoinScore score = Add<CoinScore>(hud);
		score.greenCoinTexture = Tex("GreenCoinBar", 0.5f, 0.5f, hud);
		score.redCoinTexture = Tex("RedCoinBar", 0.5f, 0.5f, hud);
		// CoinScore offsets both texts alike, so each stands where its number falls on its own bar.
		score.greenCoinTextUi = Text("GreenCoinText", 0.1f, 0.91f, hud);
		score.redCoinTextUi = Text("RedCoinText", 0.1f, 0.81f, hud);
		// One table of scene objects feeds FuelBarScript, GameOverTimer and, for each car,
		// LevelCompleteTrigger and GameOverTrigger; Wire gives each script only the names it
		// declares.
		Dictionary<string, object> ends = new Dictionary<string, object>
		{
			{ "scoreHolder", hud }, { "scoreUIObject", hud }, { "gameOverMenu", end }, { "controlMenu", controls },
			{ "guiTimeUi", timer }, { "fuelGameObject", fuel }, { "pauseMenu", pauseMenu },
			{ "gameOverTextObject", over.GameOverText.gameObject }, { "levelOverTextObject", over.LevelCompleteText.gameObject },
			{ "gameOverFrameObject", over.FrameRed.gameObject }, { "levelOverFrameObject", over.FrameGreen.gameObject }
		};
		FuelBarScript bar = Add<FuelBarScript>(fuel);
		Wire(bar, ends);
		bar.impact = click;
		Wire(Add<GameOverTimer>(timer), ends);
		// The game-over menu is deactivated only after its parts are wired, so GameOverMenu gets
		// no Awake at load.
		end.SetActive(false);
		Speedo speedo = Add<Speedo>(Obj("Speedo"));
		speedo.dialTex = Picture("Dial");
		speedo.needleTex = Picture("Needle");
		speedo.topSpeed = 20;
		speedo.stopAngle = -90;
		speedo.topSpeedAngle = 90;

		// The ground box is centred at x 50 with width 200, so it spans x -50 to 150 with its top
		// at y -0.9. This puts it under the pickups at 10 to 20 and the finish at 100.
		Add<BoxCollider>(Obj("Ground", null, 50, -1.4f, 0)).size = new Vector3(200, 1, 10);
		Pickup<CoinScriptAdd>("GreenCoin1", 10).Sound = Clip("Coin");
		Pickup<CoinScriptSub>("RedCoin1", 15).Sound = Clip("Coin");
		Pickup<FuelAddScript>("FuelCan", 20).Sound = Clip("Fuel");
		Trigger("FinishObject", 100, 0);
		for (int i = 1; i <= 3; i++)
			Trigger("DeadZoneBox" + i, 100 + 10 * i, -10);
		// The zone trigger stands at x 40, the same x as ZoneCamera.
		CameraChanger zone = Add<CameraChanger>(Trigger("CameraZone", 40, 0));
		zone.CamEnable = zoneCamera.camera;
		zone.CamDisable = camera.camera;
		GameObject exhaust = Obj("Exhaust");
		Add<ParticleEmitter>(exhaust).emit = true;
		Add<SmokeEmitter>(exhaust);

		GameObject sphere = Trigger("Sphere", 0, 0);
		Add<DestroySpheres>(sphere);
		// Prefab takes the sphere out of the scene before the build ends, so the load's wake pass
		// skips its DestroySpheres. Copies made by Clone enter the scene and wake instead.
		Engine.Prefab(sphere);
		GameObject explosion = Obj("Explosion");
		Engine.Prefab(explosion);
		GameObject grenade = Obj("Grenade");
		Add<Rigidbody>(grenade);
		Add<BoxCollider>(grenade).size = new Vector3(0.3f, 0.3f, 0.3f);
		Add<ExplosionScript>(grenade).explosion = explosion;
		Engine.Prefab(grenade);
		GameObject skid = Obj("Skid");
		Engine.Prefab(skid);
		// SpherePoint stays in the scene at (100, 6, 0), above the finish, and every car's
		// CreateSpheres points to it.
		GameObject point = Obj("SpherePoint", null, 100, 6, 0);
		LoadCar load = Add<LoadCar>(Obj("LoadCar"));
		for (int g = 1; g <= 4; g++)
			for (int v = 1; v <= 6; v++)
				Set(load, "G" + g + "V" + v, Car("G" + g + "V" + v, ends, grenade, sphere, point, skid));
	}

	static GameObject Trigger(string name, float x, float y)
	{
		GameObject go = Obj(name, null, x, y, 0);
		Add<BoxCollider>(go).isTrigger = true;
		return go;
	}

	static T Pickup<T>(string name, float x) where T : Component
	{
		GameObject go = Trigger(name, x, 0);
		Add<Renderer>(go).material = new Material { name = name };
		Add<AudioSource>(go);
		return Add<T>(go);
	}

	static WheelCollider Wheel(string name, GameObject root, float x, float z)
	{
		WheelCollider wheel = Add<WheelCollider>(Obj(name, root, x, -0.3f, z));
		wheel.radius = 0.5f;
		wheel.suspensionDistance = 0.2f;
		return wheel;
	}

	static ParticleEmitter Smoke(string name, GameObject root) { return Add<ParticleEmitter>(Obj(name, root, -1.6f, 0, 0)); }

	// One car prefab: it stays out of the scene until LoadCar copies it in.
	static Transform Car(string name, Dictionary<string, object> ends, GameObject grenade, GameObject sphere, GameObject point, GameObject skid)
	{
		GameObject root = Obj(name);
		Add<Rigidbody>(root);
		Add<AudioSource>(root).clip = Clip("Accelerate");
		PlayerCar_Script drive = Add<PlayerCar_Script>(root);
		// The table's objects live in the scene, outside this car. Cloning redirects only
		// references inside the copied hierarchy, so each copy of the car still points at these
		// same scene objects.
		Wire(Add<LevelCompleteTrigger>(root), ends);
		Wire(Add<GameOverTrigger>(root), ends);
		CreateSpheres spheres = Add<CreateSpheres>(root);
		spheres.sphere = sphere;
		spheres.point = point;
		Add<CollideTrigger>(root);
		Add<ImpactSound>(root).impact = Clip("Impact");
		GrenadeThrow bomb = Add<GrenadeThrow>(root);
		bomb.grenade = grenade.GetComponent<Rigidbody>();
		GameObject frame = Obj("Frame", root, 0, 0.5f, 0);
		frame.tag = "Hummer";
		Add<BoxCollider>(frame).size = new Vector3(3, 1, 2);
		// Wheels sit 1.2 ahead of and behind the centre, 0.8 to each side and 0.3 below it; front
		// wheels have positive x.
		drive.FrontLeftWheel = Wheel("WheelFL", root, 1.2f, 0.8f);
		drive.FrontRightWheel = Wheel("WheelFR", root, 1.2f, -0.8f);
		drive.BackLeftWheel = Wheel("WheelBL", root, -1.2f, 0.8f);
		drive.BackRightWheel = Wheel("WheelBR", root, -1.2f, -0.8f);
		foreach (WheelCollider front in new[] { drive.FrontLeftWheel, drive.FrontRightWheel })
		{
			// Substring(5) drops "Wheel" from the collider's name, so WheelFL gives a mesh object
			// named MeshFL.
			WheelAlignment_Script mesh = Add<WheelAlignment_Script>(Obj("Mesh" + front.name.Substring(5), root, 0, 0, 0));
			mesh.CorrespondingCollider = front;
			mesh.SlipPrefab = skid;
		}
		foreach (WheelCollider back in new[] { drive.BackLeftWheel, drive.BackRightWheel })
		{
			WheelsOnBus mesh = Add<WheelsOnBus>(Obj("Mesh" + back.name.Substring(5), root, 0, 0, 0));
			mesh.CurrentwheelCollider = back;
			// Each back-wheel mesh object names its own transform as the mesh it moves.
			mesh.CurrentwheelMesh = mesh.transform;
		}
		drive.smokeL = Smoke("smokeL", root).gameObject;
		drive.smokeR = Smoke("smokeR", root).gameObject;
		drive.airTimeParticle = Add<ParticleSystem>(Obj("airTime", root, 0, 0, 0));
		drive.txt360 = Obj("Text360", root, 0, 0, 0);
		drive.grenade = bomb.grenade;
		drive.idle = Clip("Idle");
		drive.accelator = Clip("Accelator");
		drive.accelerate = Clip("Accelerate");
		drive.deaccelerate = Clip("Deaccelerate");
		drive.idleVolume = drive.accelerateVolume = drive.deaccelerateVolume = 1;
		// Prefab runs last, once every child is attached, because it takes the root and all its
		// children out of the scene recursively.
		Engine.Prefab(root);
		return root.transform;
	}
}
