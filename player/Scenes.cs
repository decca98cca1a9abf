/*
 * The placeholder scenes and prefabs of the host (not the game's scene files, which are engine
 * data): each builder makes the objects that the game's scripts look up, by the names they use,
 * with the wiring that the inspector would hold, GUI textures at authored sizes and positions, box
 * colliders for what is clicked or hit, and blank art. Cameras look along +z; a world unit is 80
 * pixels on a 1280x800 screen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the host's placeholder scenes. Register fills Names and hands each scene's builder to the
/// engine, which runs it when that scene loads; it also registers the shared textures and font as
/// resources. Builders create objects through Obj, Tex and Box, so names, local positions, GUI
/// texture sizes and box sizes are set before the engine wakes anything, and most then add the
/// scene's script. Each level builder also builds the seven trucks and hands them to the engine as
/// prefabs wired to that level's finish. Player.Start checks its start scene against Names.
/// </summary>
public static class Scenes
{
	public static readonly List<string> Names = new List<string>();

	public static void Register()
	{
		// Clearing first keeps Names free of duplicates when Player.Start resets the engine and
		// registers everything again.
		Names.Clear();
		foreach (string art in new[] { "PauseIcon", "startBtn", "Up", "Down" })
			Engine.RegisterResource(art, new Texture2D(art));
		Engine.RegisterResource("ADOBEGOTHICSTD-BOLD", new Font("ADOBEGOTHICSTD-BOLD"));
		Scene("menu", Menu);
		Scene("levelselectionpage", LevelSelection);
		Scene("Loading", () => Script<Loading>("Loading"));
		Scene("TruckSelection", TruckSelection);
		Scene("Store", StoreScreen);
		Scene("settingsnew", Settings);
		Scene("controlspage", ControlsPage);
		Scene("levels", () => Script<levels>("levels"));
		Scene("levelfail", LevelFail);
		// These two builders make nothing, so loading either gives an empty scene with no camera
		// and no script.
		Scene("levelcomplete", () => { });
		Scene("Gamewin", () => { });
		for (int i = 1; i <= 10; i++)
		{
			// A for loop's variable is shared by every iteration, so capturing i directly would
			// build every level as level 11 once the loop has ended; the copy gives each builder
			// its own number.
			int level = i;
			Scene("LEVEL" + level, () => Level(level));
		}
	}

	static void Scene(string name, System.Action build)
	{
		Names.Add(name);
		Engine.RegisterScene(name, build);
	}

	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x, y and z are taken as local to the parent;
		// without one they are world coordinates.
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A GUI texture at viewport (x, y) with its authored pixel size and blank art; z orders them.</summary>
	static GUITexture Tex(string name, float x, float y, float z, float width, float height, GameObject parent = null)
	{
		GUITexture texture = Obj(name, x, y, z, parent).AddComponent<GUITexture>();
		// The inset starts at (0, 0), so the texture's lower-left corner sits at viewport point
		// (x, y) and extends width by height pixels from it; "pause" at (0.9, 0.85) on 1280x800
		// starts at pixel (1152, 680).
		texture.pixelInset = new Rect(0, 0, width, height);
		texture.texture = new Texture2D(name);
		return texture;
	}

	static BoxCollider Box(string name, float x, float y, float z, float size, GameObject parent = null)
	{
		BoxCollider box = Obj(name, x, y, z, parent).AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		return box;
	}

	/// <summary>
	/// A bare root object at the origin carrying one component, named as the game's scripts look it
	/// up.
	/// </summary>
	static T Script<T>(string name) where T : Component { return Obj(name, 0, 0, 0).AddComponent<T>(); }

	/// <summary>
	/// Player.Point maps a box's x and y offset from this camera onto the screen; a box at (2.7,
	/// 1.5) with the camera at the origin lands at (856, 520) on 1280x800.
	/// </summary>
	static void MainCamera(float x, float y) { Obj("Main Camera", x, y, -10).AddComponent<Camera>(); }
	static void ClickSound() { Script<AudioSource>("ButtonclickSound"); }

	static void Menu()
	{
		MainCamera(0, 0);
		ClickSound();
		Tex("menu_bg", 0, 0, 0, 1280, 800);
		Tex("menu_hillclimb", -0.5f, 0.32f, 1, 512, 256);
		Tex("newStart", 0.4f, -0.3f, 1, 256, 96);
		Tex("Google", 1.2f, 0.02f, 1, 96, 96);
		// newStart and moregames share one point and z; where they overlap, the engine gives a
		// click to the one built later, here moregames, since ties on z go to the later texture.
		Tex("moregames", 0.4f, -0.3f, 1, 256, 80);
		Script<menu>("menu");
	}

	static void LevelSelection()
	{
		MainCamera(0, 0);
		ClickSound();
		Tex("home", 0.37f, -0.5f, 1, 128, 64);
		Tex("title", 0.12f, 1.74f, 0, 512, 128);
		for (int i = 1; i <= 10; i++)
		{
			// Levels fill two rows of five: the column is (i - 1) % 5, so level 7 sits in column 1
			// at x -2.7 on the lower row at y -1.5, and the rows span x -5.4 to 5.4.
			float x = -5.4f + (i - 1) % 5 * 2.7f, y = i <= 5 ? 1.5f : -1.5f;
			Box("level" + i, x, y, 0, 2);
			// Level 1 gets no lock. A lock has no collider, so a raycast click passes through it
			// to the level box behind.
			if (i > 1)
				Obj("lock" + i, x, y, -1.5f);
		}
		Script<selectlevel>("selectlevel").Bikes = Obj("Bikes", 0, -4, 0);
	}

	static void TruckSelection()
	{
		MainCamera(0, 0);
		for (int i = 1; i <= 7; i++)
			Box("truck" + i, -6 + (i - 1) * 2, 0, 0, 1.6f);
		Script<selectedBikeData>("selectedBikeData");
	}

	static void StoreScreen()
	{
		ClickSound();
		Tex("MainBG", 0, 0, 0, 1280, 800);
		Tex("storetitle", -1.5f, 0.78f, 1, 384, 96);
		Tex("BG", 0.05f, 0.2f, 0.5f, 1152, 480);
		Tex("home", 0.09f, -0.5f, 1, 128, 64);
		Tex("moregames", 0.63f, -0.5f, 1, 256, 64);
		Tex("Noads", 0.065f, -1, 1.2f, 320, 224);
		Tex("trucks", 0.365f, -1, 1, 320, 224);
		Tex("levels", 0.66f, -1, 1, 320, 224);
		for (int i = 1; i <= 3; i++)
			Tex("lock" + i, 0.5f, -1, 1.3f, 96, 96);
		Script<Store>("Store");
	}

	static void Settings()
	{
		ClickSound();
		Tex("MainBG", 0, 0, 0, 1280, 800);
		Tex("BG", 0.05f, 0.15f, 0.5f, 1152, 560);
		// All six share one point, size and z, so where they overlap a click goes to the last one
		// built, promocode.
		foreach (string name in new[] { "timuzlogo", "title", "mute", "home", "mgames", "promocode" })
			Tex(name, -0.5f, 0.5f, 1, 192, 96);
		Tex("fb", -0.5f, 0.45f, 1, 256, 96);
		Tex("gplus", -0.5f, 0.3f, 1, 96, 96);
		Script<settingsnew>("settingsnew");
	}

	static void ControlsPage()
	{
		MainCamera(1, 21.5f);
		foreach (string name in new[] { "BoxLevels", "BoxShop", "BoxSettings", "BoxMG", "BoxHome" })
			Box(name, 0, 0, 5, 3);
		foreach (string name in new[] { "planegoogle", "planefb", "planeleaderboard", "planeachivements" })
			Box(name, 0, 0, 5, 1);
		Tex("signingoogle", 1.5f, 0.4f, 5, 192, 64);
		Script<controlspage>("controlspage");
	}

	static void LevelFail()
	{
		ClickSound();
		Tex("MainBG", 0, 0, 0, 1280, 800);
		Tex("BG", 0.1f, 0.1f, 0.5f, 1024, 640);
		Tex("title", 0.162f, 1.2f, 1, 896, 128);
		foreach (string name in new[] { "home", "replay", "mgames" })
			Tex(name, 0.4f, -0.5f, 1, 256, 64);
		Script<levelfail>("levelfail");
	}

	static void Level(int level)
	{
		GameObject camera = Obj("Main Camera", 0, 8, 10);
		camera.AddComponent<Camera>();
		camera.AddComponent<Animator>();
		camera.AddComponent<newsmoothfollow>();
		Script<Drag2>("Drag2");
		Obj("Playerpos", 0, 0.5f, 0);
		// Destination carries both the finish box and JFinish; the trucks built below point their
		// arrows at it.
		JFinish finish = Box("Destination", 0, 0, -150, 4).gameObject.AddComponent<JFinish>();
		Box("road_DeadPoint", 0, -20, 0, 10);
		Box("obstacle", 5, 0, -40, 2);
		for (int i = 1; i <= 3; i++)
			Box("Cube" + i, -5, 0, -10 * i - 10, 2).isTrigger = true;
		for (int i = 1; i <= 4; i++)
		{
			// The four triggers sit at x -10 and z -10, -20, -30 and -40, each carrying
			// moveCarNow.
			BoxCollider trigger = Box("trigger" + i, -10, 0, -10 * i, 2);
			trigger.isTrigger = true;
			trigger.gameObject.AddComponent<moveCarNow>();
		}
		Script<AudioSource>("blastsound").playOnAwake = true;
		Obj("standby", 0, 0, 0);
		Obj("Blast Prefab", 0, 0, 0);
		Tex("pause", 0.9f, 0.85f, 1, 80, 80);
		Tex("pausescreen", 0, 0, 3, 1280, 800);
		Tex("timerpatch", 0.88f, 0.92f, 1, 150, 60);
		Tex("driver", 0, 0, 0, 1280, 800);
		GameObject controls = Obj("NewPlayareabtns", 0, 0, 0);
		multitouch pedals = Script<multitouch>("multitouch");
		// The pedal and gear textures are children of NewPlayareabtns, so deactivating that one
		// object hides all of them.
		pedals.GDrivee = Tex("GDrivee", 0.9f, 0.05f, 1, 64, 160, controls);
		pedals.Gbrake = Tex("Gbrake", 0.8f, 0.05f, 1, 64, 100, controls);
		changetexture shifter = Tex("gearset", 0.7f, 0.05f, 1, 80, 284, controls).gameObject.AddComponent<changetexture>();
		// The shifter's gearset field is the GUI texture on its own object.
		shifter.gearset = shifter.guiTexture;
		shifter.gear = Obj("gear", 0.7f, 0.05f, 2, controls);
		Script<steerworking>("steering").wheelTexture = new Texture2D("steeringwheel");
		GUITexture stick = Tex("gearstick", 0.6f, 0.3f, 1, 128, 128);
		stick.gameObject.AddComponent<swipe>().gear = stick;
		if (level == 1)
			Tex("BrakeHelp", 0, 0, 0, 1280, 800);
		if (level == 4)
		{
			for (int i = 2; i <= 4; i++)
				Obj("fallingston" + i, 3, 12, -30 - 10 * i);
			for (int i = 0; i < 3; i++)
				Box(i == 0 ? "stonehitter" : "stonehitter" + i, 0, 0, -50 - 10 * i, 4).isTrigger = true;
		}
		// A prefab can't point into a scene, so the trucks are built with the level, whose finish their arrow shows.
		for (int i = 1; i <= 7; i++)
			Engine.RegisterPrefab(Truck("truck" + i, finish));
	}

	/// <summary>The truck drives toward -z: forward pedal in gear 0, reverse in the gears above.</summary>
	static GameObject Truck(string name, JFinish finish)
	{
		GameObject root = Obj(name, 0, 0, 0);
		root.AddComponent<Rigidbody>().mass = 1000;
		JControlledCar car = root.AddComponent<JControlledCar>();
		car.camsymbol = new Texture2D("camsymbol");
		root.AddComponent<JFlipBack>();
		JRecordRoute record = root.AddComponent<JRecordRoute>();
		record.car = car;
		// Box makes a 2-unit cube, which is then resized to 2.5 by 2 by 6 for the body; COLLIDER
		// keeps the cube.
		Box("truck", 0, 1, 0, 2, root).size = new Vector3(2.5f, 2, 6);
		Box("COLLIDER", 0, 1, 0, 2, root);
		Obj("Driverposition", -0.5f, 2.5f, -1.5f, root);
		Obj("CubeCamara", 0, 6, 14, root);
		Obj("topviewcamera", 0, 25, 1, root);
		// The front pair sits at z -2 because the truck drives toward -z. With JCar's default Back
		// drive, only the pair at z 2 gets torque; only the front pair steers.
		car.wheels = new[] { Wheel("wheelFL", -1, -2, true, root), Wheel("wheelFR", 1, -2, true, root), Wheel("wheelBL", -1, 2, false, root), Wheel("wheelBR", 1, 2, false, root) };
		GameObject dashboard = Obj("dashboard", 0, 2, -2, root);
		JDisplaySpeed speed = Obj("speedneedle", 0, 0, 0, dashboard).AddComponent<JDisplaySpeed>();
		speed.car = car;
		speed.dials = new Transform[5];
		for (int i = 0; i < 5; i++)
			speed.dials[i] = Obj("dial" + (i + 1), 0.1f * i, 0, 0, dashboard).transform;
		Obj("gearneedle", 0, 0, 0, dashboard).AddComponent<JDisplayGear>().car = car;
		Obj("modeneedle", 0, 0, 0, dashboard).AddComponent<JDisplayGearMode>().car = car;
		Obj("rpmneedle", 0, 0, 0, dashboard).AddComponent<JDisplayRPM>().car = car;
		Obj("driveneedle", 0, 0, 0, dashboard).AddComponent<JDisplayDrive>().car = car;
		GameObject ghost = Obj("ghost", 0, 0, 0, root);
		// The ghost starts inactive and kinematic: it gets no Awake or updates until activated,
		// the engine's physics step skips its body, and JCar.MotorRunning reports false for it.
		ghost.SetActive(false);
		ghost.AddComponent<Rigidbody>().isKinematic = true;
		JGhostCar ghostCar = ghost.AddComponent<JGhostCar>();
		ghostCar.playback = record;
		JSpawnGhosts spawner = Obj("ghostspawner", 0, 0, 0, root).AddComponent<JSpawnGhosts>();
		spawner.original = ghostCar;
		spawner.record = record;
		JShowDirection arrow = Obj("arrow", 0, 4, 0, root).AddComponent<JShowDirection>();
		// When the prefab is instantiated, references inside the tree, such as car and record, are
		// remapped to the clone, while finish, which lies outside the tree, still points at this
		// level's Destination.
		arrow.finish = finish;
		arrow.car = car;
		Obj("secondcamera", 0, 10, 20, root).AddComponent<smooth>().player = root.transform;
		return root;
	}

	static JCar.WheelData Wheel(string name, float x, float z, bool front, GameObject truck)
	{
		JCar.WheelData wheel = new JCar.WheelData();
		// Each wheel collider sits 0.5 units up, at the given x and z under the truck.
		wheel.col = Obj(name, x, 0.5f, z, truck).AddComponent<WheelCollider>();
		wheel.front = front;
		return wheel;
	}
}
