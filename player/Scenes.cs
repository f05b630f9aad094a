/*
 * What Unity's scene files would hold: each scene and the car prefabs, built in code, with only
 * the objects that the scripts find by name or have wired, and the fields they read. Art is a
 * blank placeholder: textures are plain rectangles and the car body is a box mesh.
 */
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; every
	/// parent in these scenes sits at the origin when its children are made.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A texture 40 pixels wide centred on (x, y) of the screen, as fractions of its size.
	static GUITexture Texture(string name, float x, float y, Transform parent = null) {
		var texture = Make(name, parent, x, y).AddComponent<GUITexture>();
		// On the 960 by 640 screen, a texture at (0.2, 0.2) gets the rectangle from (172, 108) to
		// (212, 148), centred on (192, 128), which is where tap and click press.
		texture.pixelInset = new Rect(-20, -20, 40, 40);
		return texture;
	}

	/// <summary>
	/// The script shares the texture's object, so its guiTexture is the button's own texture, as
	/// SelectCar and SelectScene wire it.
	/// </summary>
	static T Button<T>(string name, float x, float y, Transform parent = null) where T : Component {
		return Texture(name, x, y, parent).gameObject.AddComponent<T>();
	}

	static GUIText Text(string name, float x, float y, Transform parent = null) {
		return Make(name, parent, x, y).AddComponent<GUIText>();
	}

	static AudioSource Sound(string name, Transform parent = null) {
		return Make(name, parent).AddComponent<AudioSource>();
	}

	/// <summary>
	/// This must run before the first LoadScene; each entry is a builder that LoadScene runs after
	/// marking the old objects destroyed.
	/// </summary>
	public static void Register() {
		Engine.scenes["Splash"] = Splash;
		Engine.scenes["loading"] = () => Make("Loading").AddComponent<DelayedLoad>();
		Engine.scenes["HomeGame"] = HomeGame;
		Engine.scenes["selectCar"] = SelectCar;
		Engine.scenes["SelectScene"] = SelectScene;
		for (int i = 0; i < 3; i++) {
			// Each pass takes a fresh copy, because a lambda closing over the shared loop variable
			// would see 3 for every race; Race1 to Race3 get tracks 0 to 2.
			int track = i;
			Engine.scenes["Race" + (i + 1)] = () => Race(track);
		}
		foreach (string prefab in GameManager.CarPrefabName) {
			string name = prefab;
			// Resources.Load with a prefab name runs this builder, which gives a player car named
			// after that prefab.
			Resources.prefabs[name] = () => Car(name, false);
		}
	}

	static void Splash() {
		Make("Splash").AddComponent<WaitAndLoad>().logoAudio = Sound("LogoSound");
	}

	static void HomeGame() {
		Make("GameManager").AddComponent<GameManager>();
		Make("HomeMenu").AddComponent<HomeMenu>();
		var background = Texture("Background", 0.5f, 0.5f);
		// The inset replaces the 40-pixel square, so the background's screen rectangle starts at
		// the centre (480, 320) and spans 480 by 320 pixels.
		background.pixelInset = new Rect(0, 0, 480, 320);
		background.gameObject.AddComponent<ResizeGUI>();
		Button<GarageBT>("GarageBT", 0.2f, 0.2f).gameObject.AddComponent<ResizeGUI>();
		Button<opendorrara>("opendorrara", 0.4f, 0.2f).gameObject.AddComponent<ResizeGUI>();
		var checkin = Button<HeyzapCheckin>("HeyzapCheckin", 0.6f, 0.2f);
		checkin.ClickSound = checkin.gameObject.AddComponent<AudioSource>();
		var play = Button<LoadSceneBT>("PlayBT", 0.8f, 0.2f);
		play.SceneToLoad = "selectCar";
		play.ClickSound = play.gameObject.AddComponent<AudioSource>();
		play.gameObject.AddComponent<ResizeGUI>();
		var title = Text("Title", 0.5f, 0.9f);
		title.text = "DRIFT";
		var fontSize = title.gameObject.AddComponent<FontSize>();
		fontSize._oldWidth = 480;
		fontSize.theText = new[] { title };
		Text("FPS", 0.9f, 0.95f).gameObject.AddComponent<FpsCounter>();
		var showCar = Make("ShowCar");
		showCar.AddComponent<AutoRotate>();
		var camera = Make("ShowCamera", null, 0, 1.25f, -5);
		camera.AddComponent<Camera>();
		camera.AddComponent<FogLayer>().fogOrNot = true;
		// The orbit camera stands 1.25 up and 5 back and is aimed at ShowCar, which is built with
		// only AutoRotate on it.
		camera.AddComponent<CarCamAround>().target = showCar.transform;
		Make("Prop", null, 3, 0, 0).AddComponent<Rotate>().speed = new Vector3(0, 45, 0);
	}

	static void SelectCar() {
		var podium = Make("Podium");
		var manager = podium.AddComponent<Manager>();
		// One empty placeholder is made per prefab name, each 14 apart along the podium, so the
		// third sits at x 28.
		for (int i = 0; i < GameManager.CarPrefabName.Length; i++)
			Make(GameManager.CarPrefabName[i], podium.transform, i * 14, 0, 0);
		manager.MaxVoiture = GameManager.CarNames.Length;
		manager.carSpecsContainer = Make("CarSpecs");
		manager.CarNameGUIText = Text("CarName", 0.5f, 0.8f, manager.carSpecsContainer.transform);
		manager.CarPrixGUIText = Text("CarPrice", 0.5f, 0.7f, manager.carSpecsContainer.transform);
		manager.PlayerCASHGUIText = Text("Cash", 0.5f, 0.95f);
		manager.LockedPIC = Texture("LockedPIC", 0.5f, 0.5f);
		var menu = Make("Menu");
		// The buy and race buttons hang under Menu, so setting Menu inactive also takes both of
		// them out of Engine.Active.
		manager.BuyBT = Button<BuyBt>("BuyBt", 0.4f, 0.15f, menu.transform).guiTexture;
		manager.RaceBT = Button<RaceBT>("RaceBT", 0.6f, 0.15f, menu.transform).guiTexture;
		var left = Button<SwithCarBt>("Left", 0.1f, 0.5f);
		var right = Button<SwithCarBt>("Right", 0.9f, 0.5f);
		foreach (var switcher in new[] { left, right }) {
			switcher.podium = podium.transform;
			switcher.Menu = menu;
			switcher.leftBT = left.guiTexture;
			switcher.rightBT = right.guiTexture;
			switcher.theManager = manager;
		}
	}

	static void SelectScene() {
		var tracks = Make("TrackLockAndBuy").AddComponent<TrackLockAndBuy>();
		int count = GameManager.TrackLock.Length;
		tracks.raceBT = new GameObject[count];
		tracks.raceLock = new GUITexture[count];
		tracks.raceBuy = new GUITexture[count];
		tracks.raceCost = new GUIText[count];
		for (int i = 0; i < count; i++) {
			// The tracks stand in columns a quarter of the screen apart, at 0.25, 0.5 and 0.75 for
			// three tracks, with the lock above, then the button, the buy button and the cost
			// below.
			float x = 0.25f * (i + 1);
			tracks.raceBT[i] = Button<SelectLevel>("Race" + (i + 1), x, 0.6f).gameObject;
			tracks.raceLock[i] = Texture("Lock" + (i + 1), x, 0.8f);
			var buy = Button<BuyLevelBT>("BuyLevel" + (i + 1), x, 0.35f);
			// levelToBuy counts from 0 while the object names count from 1, so BuyLevel1 buys
			// level 0.
			buy.levelToBuy = i;
			buy.trackToBuy = tracks;
			tracks.raceBuy[i] = buy.guiTexture;
			tracks.raceCost[i] = Text("Cost" + (i + 1), x, 0.25f);
		}
		tracks.PlayerCASHGUIText = Text("Cash", 0.5f, 0.95f);
	}

	static void Race(int track) {
		var levelObject = Make("LevelManager");
		var level = levelObject.AddComponent<LevelManager>();
		level.ImpactSound = levelObject.AddComponent<AudioSource>();
		level.GameMusic = Sound("Music");
		level.SwooshSound = Sound("SwooshSound");
		level.TimerLabel = Text("Timer", 0.5f, 0.95f);
		level.Message = Text("Message", 0.5f, 0.6f);
		// Each track's two start points are 5 apart and shifted 10 per track: track 2 starts at x
		// 20 and 25.
		level.StartPoint = new[] { Make("StartPoint1", null, 10 * track, 0, 0).transform, Make("StartPoint2", null, 10 * track + 5, 0, 0).transform };
		var cameraObject = Make("RaceCamera", null, 0, 5, -10);
		level.TheCamera = cameraObject.AddComponent<Camera>();
		level.CameraManager = cameraObject.AddComponent<cameraController>();
		level.BlackMASK = Texture("BlackMask", 0.5f, 0.5f).gameObject;
		// The mask is built inactive, so it stays out of Engine.Active and the first Wake until
		// something activates it.
		level.BlackMASK.SetActive(false);

		var controls = Make("Controls");
		// The same Controls group is both the level's controleGUI and the pause manager's Gui, and
		// the four driving buttons hang under it.
		level.controleGUI = controls;
		Button<AccelBt>("AccelBt", 0.9f, 0.1f, controls.transform);
		Button<BrakeBt>("BrakeBt", 0.75f, 0.1f, controls.transform);
		Button<LeftBT>("LeftBT", 0.1f, 0.1f, controls.transform);
		Button<RightBT>("RightBt", 0.25f, 0.1f, controls.transform);
		var pause = Make("PauseManager").AddComponent<PauseManager>();
		pause.Gui = controls;
		pause.audioCam = level.TheCamera;
		Button<PauseBt>("PauseBt", 0.95f, 0.9f, controls.transform).pManager = pause;

		pause.pauseScreen = Make("PauseScreen");
		Transform pauseScreen = pause.pauseScreen.transform;
		Button<ClosePauseBt>("ClosePauseBt", 0.5f, 0.7f, pauseScreen).pManager = pause;
		Button<FlipcarBt>("FlipcarBt", 0.5f, 0.55f, pauseScreen).pManager = pause;
		var home = Button<HomeBt>("HomeBt", 0.5f, 0.4f, pauseScreen);
		home.pManager = pause;
		home.levelmanager = level;
		Button<UnPauseAndRestart>("UnPauseAndRestart", 0.5f, 0.25f, pauseScreen).pManager = pause;

		Transform results = Make("EndRaceGUI").transform;
		Text("DriftPoints", 0.3f, 0.7f, results);
		Text("ArkPoints", 0.5f, 0.7f, results);
		Text("PackFounded", 0.7f, 0.7f, results);
		Text("LevelScore", 0.5f, 0.5f, results);
		Text("TotalMoney", 0.5f, 0.4f, results);
		Button<GarageBT>("GarageBT", 0.35f, 0.2f, results);
		Button<RestartRaceBT>("RestartBT", 0.65f, 0.2f, results);

		Texture("SkidIndicator", 0.5f, 0.85f);
		Text("Score", 0.1f, 0.95f);
		Text("AirCounter", 0.5f, 0.75f);
		Transform fireworks = Make("FeuxArtifice").transform;
		foreach (string name in new[] { "FeuxGauche", "FeuxDroit", "FeuxAvant", "FeuxAR" })
			Make(name, fireworks).AddComponent<ParticleSystem>();
		Sound("ExplosionSound");
		// Skidmarks gets its MeshFilter first, because its Awake fetches the mesh from that
		// component.
		Make("Skidmarks").AddComponent<MeshFilter>().gameObject.AddComponent<Skidmarks>();

		foreach (var (name, tag, x, z) in new[] { ("Ground", "Sol", 0f, 0f), ("Arch1", "Arche", 0f, 50f), ("Arch2", "Arche", 0f, 100f), ("Crate", "Crates", 5f, 30f) }) {
			var trigger = Make(name, null, x, 0, z);
			// Each trigger gets a tag and a bare Collider, so the trigger command can pass that
			// collider, as in "trigger enter NPC Crate".
			trigger.tag = tag;
			trigger.AddComponent<Collider>();
		}
		// The NPC is built at the origin like every car and is then moved to x -20.
		Car("NPC", true).transform.position = new Vector3(-20, 0, 0);
	}

	// One builder for every car: a body on four wheels, with carMotor for the player's cars and
	// NPCcar for the background one. The NPC's parts are named after it so names stay unique.
	static GameObject Car(string name, bool npc) {
		// Only the NPC prefixes its part names, as in NPCWheelFL, while player cars keep plain
		// names like WheelFL.
		string prefix = npc ? name : "";
		var car = Make(name);
		car.AddComponent<Rigidbody>();
		string[] corners = { "FL", "FR", "RL", "RR" };
		var colliders = new WheelCollider[4];
		var meshes = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// Even indices are on the left and the first two are in front: FL (-0.8, 1.3), FR
			// (0.8, 1.3), RL (-0.8, -1.3), RR (0.8, -1.3).
			float x = i % 2 == 0 ? -0.8f : 0.8f, z = i < 2 ? 1.3f : -1.3f;
			colliders[i] = Make(prefix + "Wheel" + corners[i], car.transform, x, 0.5f, z).AddComponent<WheelCollider>();
			colliders[i].radius = 0.35f;
			meshes[i] = Make(prefix + "WheelMesh" + corners[i], car.transform, x, 0.15f, z).transform;
		}
		// There are two anti-roll bars, one on the front pair FL and FR and one on the rear pair
		// RL and RR.
		for (int i = 0; i < 4; i += 2) {
			var bar = car.AddComponent<Antiroll_Bar>();
			bar.WheelL = colliders[i];
			bar.WheelR = colliders[i + 1];
		}
		if (npc) {
			var npcCar = car.AddComponent<NPCcar>();
			npcCar.wheels = new WheelsNPC[4];
			for (int i = 0; i < 4; i++)
				npcCar.wheels[i] = new WheelsNPC { collider = colliders[i], wheelPref = meshes[i], driveWheel = i >= 2, steerWheel = i < 2, rearWheel = i >= 2 };
			return car;
		}

		var body = Make("Body", car.transform, 0, 0.8f, 0);
		var filter = body.AddComponent<MeshFilter>();
		var box = new Vector3[8];
		for (int i = 0; i < 8; i++)
			box[i] = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, i % 4 < 2 ? -0.4f : 0.4f, i < 4 ? -2 : 2);
		filter.mesh.vertices = box;
		filter.mesh.normals = box;
		// carRepair is given a second mesh holding the same box, while carDamage gets the filter's
		// own mesh.
		var source = new Mesh();
		source.vertices = box;
		source.normals = box;
		body.AddComponent<carDamage>().meshes = new[] { filter };
		body.AddComponent<carRepair>().sourceMesh = source;
		Make("Roof", car.transform, 0, 1.3f, 0).AddComponent<Collider>().gameObject.AddComponent<RoofCollide>();

		var motor = car.AddComponent<carMotor>();
		motor.wheels = new Wheels[4];
		for (int i = 0; i < 4; i++)
			motor.wheels[i] = new Wheels { collider = colliders[i], wheelPref = meshes[i], driveWheel = i >= 2, steerWheel = i < 2, rearWheel = i >= 2 };
		motor.gears = new[] { 3.5f, 2.5f, 1.8f, 1.4f, 1.1f };
		motor.EngineIdle = Sound("EngineIdle", car.transform);
		motor.EngineSound = Sound("EngineSound", car.transform);
		motor.contactAudio = Sound("ContactSound", car.transform);
		motor.gearAudio = Sound("GearSound", car.transform);
		motor.audioSkid = new AudioSource[4];
		for (int i = 0; i < 4; i++)
			motor.audioSkid[i] = Sound("SkidSound" + corners[i], car.transform);
		motor.plus100BillBoard = Make("Plus100", car.transform).AddComponent<ParticleSystem>();
		return car;
	}
}
