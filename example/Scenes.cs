// What the scene files would hold: each builder makes the scene's objects, sets their components' fields
// and adds the persistent listeners that the editor would set. Art and sound are blank placeholders.
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Host.Load looks builders up by these names, the same ones SceneManager.LoadScene is given,
	/// such as Selection from the main menu's Play button.
	/// </summary>
	public static void Register()
	{
		Host.Register("MainMenu", MenuScene);
		Host.Register("Selection", SelectionScene);
		Host.Register("Loading", LoadingScene);
		Host.Register("GamePlay", GamePlayScene);
	}

	/// <summary>
	/// Host.Refresh returns early while a builder runs, so creating inactive objects or reparenting
	/// here calls no Awake or OnEnable; Host.Load brings every behaviour in line after the builder
	/// returns.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.SetParent(parent);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Each component gets its own named object, which is what lets Commands.Find reach a control
	/// by its path.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
		Make(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Only listeners the editor would store go in here; the menu's buttons get theirs from
	/// MainMenuScript.Start instead.
	/// </summary>
	static Button Button(string name, Transform parent, UnityAction click = null)
	{
		var button = Add<Button>(name, parent);
		if (click != null)
			button.onClick.AddListener(click);
		return button;
	}

	static AudioSource Audio(string name, string clip)
	{
		var source = Add<AudioSource>(name);
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>
	/// The collider makes the object reachable by a touch command, which sends OnTriggerEnter with
	/// this collider to the other side.
	/// </summary>
	static GameObject Tagged(string name, Transform parent, string tag)
	{
		var o = Add<Collider>(name, parent).gameObject;
		o.tag = tag;
		return o;
	}

	static void MenuScene()
	{
		var menu = Add<MainMenuScript>("MainMenu");
		var canvas = Make("Canvas").transform;
		var buttons = Make("Menu", canvas).transform;
		// The Menu object is active, so its Exit button is the only Exit that Find sees until
		// ExitPanel is opened; after that a path such as ExitPanel/Exit picks the panel's one.
		menu.Menu = new MainMenu
		{
			Play = Button("Play", buttons), Setting = Button("Setting", buttons), Exit = Button("Exit", buttons), RateUS = Button("RateUS", buttons),
		};
		// Both panels start inactive; OpenSetting and OpenExit in MainMenuScript switch them on.
		var setting = (menu.SettingPanel = Make("SettingPanel", canvas, false)).transform;
		menu.Settings = new Setting
		{
			Close = Button("Close", setting), Sound = Add<Slider>("Sound", setting), Music = Add<Slider>("Music", setting),
			Restore = Button("Restore", setting), RemoveAds = Button("RemoveAds", setting), MoreApps = Button("MoreApps", setting),
		};
		var exit = (menu.ExitPanel = Make("ExitPanel", canvas, false)).transform;
		menu.Exit = new ExitGame
		{
			Exit = Button("Exit", exit), Dismiss = Button("Dismiss", exit),
			Game1 = Button("Game1", exit), Game2 = Button("Game2", exit), Game3 = Button("Game3", exit),
		};
		menu.Source = Audio("MenuMusic", "Menu");
		// This single SoundControlScript is the one ValueChangeSound calls Change on when the
		// sound slider moves.
		menu.SoundSources = new[] { Audio("Effects", "Click").gameObject.AddComponent<SoundControlScript>() };
	}

	static void SelectionScene()
	{
		var levels = Add<LevelSelectionScript>("LevelSelection");
		var selection = levels.gameObject.AddComponent<SelectionScript>();
		var canvas = Make("Canvas").transform;
		// All four arrays are indexed by level slot, 0 to 11, and the loop fills them in step.
		levels.Buttons = new GameObject[12];
		levels.ButtonParents = new GameObject[12];
		levels.RewardedVideoButtons = new GameObject[12];
		levels.LockedImages = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			// Copying i gives each lambda its own value: Level3's button calls LevelButton(2);
			// capturing i itself would give every button 12 once the loop ends.
			int index = i;
			var slot = Make("Slot" + (i + 1), canvas).transform;
			levels.ButtonParents[i] = slot.gameObject;
			levels.Buttons[i] = Button("Level" + (i + 1), slot, () => selection.LevelButton(index)).gameObject;
			// The video button and lock image start inactive, so Find skips them until something
			// activates them.
			levels.RewardedVideoButtons[i] = Add<Button>("Video" + (i + 1), slot, false).gameObject;
			levels.LockedImages[i] = Add<Image>("Lock" + (i + 1), slot, false).gameObject;
		}
		levels.LevelTime = Add<Text>("LevelTime", canvas);
		levels.Next = Button("Next", canvas, levels.NextPressed);
		levels.Previous = Button("Previous", canvas, levels.PreviousPressed);
		levels.Back = Button("Back", canvas);
		levels.Source = Audio("Music", "Selection");
		levels.ButtonSource = Audio("ButtonSound", "Click");
	}

	static void LoadingScene()
	{
		var loading = Add<LoadGamePlay>("Loading");
		loading.LoadingBar = Add<Image>("LoadingBar", Make("Canvas").transform);
		// Image's fillAmount defaults to 1, so it is set to 0 to start the bar empty.
		loading.LoadingBar.fillAmount = 0;
	}

	// Each level's time and tasks: per task the vehicle that does it (0 to a, for 10) and the task's kind:
	// R both roof slabs dropped in their zones, T two bundles loaded onto a truck, P every road patch laid.
	// A lower-case kind is built after the loop, with the level scripts that show its objects.
	static readonly (int time, string tasks)[] Levels =
	{
		(60, "0T"), (90, "1R2T"), (90, "3P"), (120, "4T5t"), (60, "9R"), (120, "6t7r"),
		(90, "8r"), (120, "2t1r"), (120, "ar"), (150, "0T4R"), (150, "5R1T"), (180, "7T8R0R"),
	};

	static void GamePlayScene()
	{
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<VehicleCameraController>();

		var manager = Add<VManager>("VManager");
		manager.Vehicles = new GameObject[11];
		manager.Audios = new VehicleAudio[11];
		for (int i = 0; i < 11; i++)
		{
			// Vehicles 0 to 10 start inactive under VManager; their index is the vehicle digit in
			// Levels, with a for 10.
			var vehicle = manager.Vehicles[i] = Make("Vehicle" + i, manager.transform, false);
			Make("CameraPoint", vehicle.transform);
			vehicle.AddComponent<Collider>();
			vehicle.AddComponent<Rigidbody>();
			vehicle.AddComponent<VehicleController>();
			manager.Audios[i] = vehicle.AddComponent<VehicleAudio>();
			vehicle.AddComponent<VehicleNitro>();
			vehicle.AddComponent<RigidbodyImpulse>();
			// Vehicles 9 and 10 get no GUIStandardInput, so VManager's button flags are not handed
			// to their controllers by it.
			if (i != 9 && i != 10)
			{
				var input = vehicle.AddComponent<GUIStandardInput>();
				// The input starts disabled, so its Update does not drive the vehicle until it is
				// enabled, and OnEnable then fetches the controller it writes to.
				input.enabled = false;
				input.Manager = manager;
				input.Arrow = Make("Arrow", vehicle.transform);
				input.Arrow.transform.localPosition = new Vector3(0, 3, 0);
			}
		}

		var ui = Add<UIManager>("UIManager");
		var canvas = Make("Canvas").transform;
		ui.DLog.Panel = Make("Dialog", canvas);
		var hud = (ui.GPlay.Panel = Make("HUD", canvas)).transform;
		// Find<Button> with Pause reaches only this HUD button, since the Pause panel holds no
		// Button component.
		ui.GPlay.Pause = Button("Pause", hud);
		ui.GPlay.TimeText = Add<Text>("TimeText", hud);
		// Each drive button is a Hold object: down Forward calls the manager's press handler and
		// up Forward its release.
		Drive("Forward", hud, manager.OnPressForward, manager.OnReleaseForward);
		Drive("Back", hud, manager.OnPressBack, manager.OnReleaseBack);
		Drive("Left", hud, manager.OnPressLeft, manager.OnReleaseLeft);
		Drive("Right", hud, manager.OnPressRigt, manager.OnReleaseRight);
		Drive("Brake", hud, manager.OnPressBrake, manager.OnReleaseBrake);
		// The order fixes each panel's index in ui.Panels: Panel(1) is Pause and Panel(6)
		// LevelComplete; indices 2 and 5 get an object but no children.
		var names = new[] { "Objective", "Pause", "Unused2", "WatchVideo", "TimeUp", "Unused5", "LevelComplete", "AllComplete" };
		ui.Panels = names.Select(n => Make(n, canvas)).ToArray();
		Transform Panel(int i) => ui.Panels[i].transform;
		ui.LevelObjective = new Objective { ObjectiveText = Add<Text>("ObjectiveText", Panel(0)), Ok = Button("Ok", Panel(0)) };
		ui.PGame = new PauseGame
		{
			Resume = Button("Resume", Panel(1)), Home = Button("Home", Panel(1)), Restart = Button("Restart", Panel(1)),
			Music = Add<Slider>("Music", Panel(1)), Sound = Add<Slider>("Sound", Panel(1)),
		};
		// The UIManager handlers take no argument, so the slider's new value is discarded in these
		// lambdas.
		ui.PGame.Music.onValueChanged.AddListener(_ => ui.ValueChangeMusic());
		ui.PGame.Sound.onValueChanged.AddListener(_ => ui.ValueChangeSound());
		ui.WVideo = new WatchVideo { CancelPanel = Button("Cancel", Panel(3)), Watch = Button("Watch", Panel(3)) };
		ui.TUp = new TimeUpClas { Home = Button("Home", Panel(4)), Restart = Button("Restart", Panel(4)) };
		var time = Add<Image>("Time", Panel(6));
		// TimeTaken is a child of the Time image, not a field of LComplete.
		Add<Text>("TimeTaken", time.transform);
		ui.LComplete = new LevelCompleteClass
		{
			Time = time, Stars = new[] { Add<Image>("Star1", Panel(6)), Add<Image>("Star2", Panel(6)), Add<Image>("Star3", Panel(6)) },
			Home = Button("Home", Panel(6)), Next = Button("Next", Panel(6)), Restart = Button("Restart", Panel(6)), RateUs = Button("RateUs", Panel(6)),
		};
		ui.AllComplete = new AllLevelComplete
		{
			RateUs = Button("RateUs", Panel(7)), Game1 = Button("Game1", Panel(7), ui.OpenGame1), Game2 = Button("Game2", Panel(7), ui.OpenGame2),
			Game3 = Button("Game3", Panel(7), ui.OpenGame3), Home = Button("Home", Panel(7)),
		};
		ui.Source = Audio("Music", "GamePlay");
		ui.GamePlayClip = ui.Source.clip;
		ui.LevelCompleteClip = new AudioClip { name = "LevelComplete" };
		ui.LevelFailedClip = new AudioClip { name = "LevelFailed" };
		ui.ButtonAudioSource = Audio("ButtonSound", "Click");
		Audio("Effects", "Effects").gameObject.AddComponent<SoundControlScript>();
		ui.Manager = manager;

		var levels = ui.LMananger = Add<LevelManager>("LevelManager");
		for (int l = 0; l < 12; l++)
		{
			var level = Add<LevelScript>("Level" + (l + 1), levels.transform);
			var tasks = Levels[l].tasks;
			// Two characters per task: 4T5t gives two tasks, vehicle 4 loading a truck and vehicle
			// 5 with a truck task built after the loop.
			int count = tasks.Length / 2;
			level.Time = Levels[l].time;
			level.NumberofTask = count;
			level.StartingPositions = new Transform[count];
			level.LevelVehicles = new int[count];
			level.Objectives = new string[count];
			level.VehicleActivator = manager;
			level.UManager = ui;
			var starts = Make("Starts", level.transform).transform;
			var pointers = Make("Pointers", level.transform).transform;
			for (int t = 0; t < count; t++)
			{
				// IndexOf maps 0 to 9 onto themselves and a onto 10; a character outside that
				// string would give -1.
				level.LevelVehicles[t] = "0123456789a".IndexOf(tasks[2 * t]);
				var kind = tasks[2 * t + 1];
				// ToUpper lets a lower-case kind share its objective text; any kind other than R
				// or T reads as the road patch task.
				level.Objectives[t] = char.ToUpper(kind) == 'R' ? "Drop both roof slabs in their zones"
					: char.ToUpper(kind) == 'T' ? "Load two bundles onto the truck" : "Lay every new road patch";
				// Starts are spaced 10 units apart on x and each pointer sits 30 further along and
				// 40 forward: task 2 starts at (10, 0, 0) with its pointer at (40, 0, 40).
				Make("Start" + (t + 1), starts).transform.localPosition = new Vector3(10 * t, 0, 0);
				var pointer = Make("Pointer" + (t + 1), pointers).transform;
				pointer.localPosition = new Vector3(10 * t + 30, 0, 40);
				// Only upper-case kinds get their objects here, zones and slabs both under the
				// pointer; lower-case ones and level 3's patches are built below.
				if (kind == 'R')
					Roof(pointer, pointer, ui);
				else if (kind == 'T')
					Truck(pointer, pointer, "Bundle", 2, ui);
			}
		}
		GameObject Level(int n) => levels.transform.GetChild(n - 1).gameObject;
		// Pointer relies on Starts being made before Pointers, so GetChild(1) is Pointers; both
		// helpers take 1-based level and task numbers.
		Transform Pointer(int n, int task) => levels.transform.GetChild(n - 1).GetChild(1).GetChild(task - 1);

		// Level 3: the roller reveals the road patches.
		var patches = Make("RoadPatches", Pointer(3, 1)).transform;
		for (int i = 1; i <= 4; i++)
		{
			// The patches start with their renderers off and carry the NewRoadPatches tag.
			Tagged("Patch" + i, patches, "NewRoadPatches").AddComponent<MeshRenderer>().enabled = false;
		}
		var roller = manager.Vehicles[3].AddComponent<RoadNewPatchesScript>();
		roller.RoadPatches = patches.gameObject;
		roller.Manager = ui;

		// Level 4: the cement bags of the second task show with its pointer.
		var cement = Make("Cement", null, false);
		Pointer(4, 2).gameObject.AddComponent<Level4Task2Script>().Cement = cement;
		// The truck stands under the pointer while its two bags go under Cement, which starts
		// inactive and is handed to Level4Task2Script.
		Truck(Pointer(4, 2), cement.transform, "Bag", 2, ui);

		// Level 6: boxes onto the truck, then the slabs onto the roof.
		var boxes = Make("Boxes", null, false).transform;
		Truck(Pointer(6, 1), boxes, "Box", 3, ui);
		var level6 = Level(6).AddComponent<Level6Script>();
		// GetChild(0) to GetChild(2) are Box1 to Box3, in the order Truck made them.
		level6.Box1 = boxes.GetChild(0).gameObject;
		level6.Box2 = boxes.GetChild(1).gameObject;
		level6.Box3 = boxes.GetChild(2).gameObject;
		var slabs = Make("Slabs", null, false);
		Roof(Pointer(6, 2), slabs.transform, ui);
		Pointer(6, 2).gameObject.AddComponent<Level6Task2Script>().Slabs = slabs;

		// Level 7: the roof slabs show with the level.
		var roof7 = Make("Roof", null, false);
		Roof(Pointer(7, 1), roof7.transform, ui);
		Level(7).AddComponent<Level7Script>().Roof = roof7;

		// Level 8: the truck and its bundles, then the bricks it brought onto the roof.
		var bundles = Make("Bundles", null, false).transform;
		var level8 = Level(8).AddComponent<Level8_Script>();
		// A null parent makes this truck a root object; it is switched off right after it is
		// built.
		level8.Truck = Truck(null, bundles, "Bundle", 3, ui);
		level8.Truck.SetActive(false);
		level8.Brickbundle1 = bundles.GetChild(0).gameObject;
		level8.BrickBundle2 = bundles.GetChild(1).gameObject;
		level8.BrickBundle3 = bundles.GetChild(2).gameObject;
		var truckBricks = Make("TruckBricks", null, false);
		Roof(Pointer(8, 2), truckBricks.transform, ui);
		Pointer(8, 2).gameObject.AddComponent<Level8Task2Script>().TruckBricks = truckBricks;

		// Level 9: RoofOne holds the two roof pieces and the zones that fill them; a brick stack to load.
		var roof9 = Make("Roof", null, false);
		var roofOne = Make("RoofOne", null, false);
		// Zones and roof pieces go under RoofOne and the slabs under Roof; zones[0] and zones[1]
		// are Zone1 and Zone2.
		var zones = Roof(roofOne.transform, roof9.transform, ui);
		var level9 = Level(9).AddComponent<Level9Script>();
		level9.Roof = roof9;
		level9.RoofOne = roofOne;
		level9.RoofOneFirst = zones[0];
		level9.RoofOneSecond = zones[1];
		var stack = Add<leve9BricksScript>("BrickStack", Pointer(9, 1));
		stack.gameObject.AddComponent<Collider>();
		stack.BrickGroup = Make("BrickGroup", stack.transform, false);
		// The loose Bricks object is a sibling of BrickStack under the pointer, tagged
		// BricksBundle.
		Tagged("Bricks", Pointer(9, 1), "BricksBundle");
	}

	static void Drive(string name, Transform parent, UnityAction press, UnityAction release)
	{
		var hold = Add<Hold>(name, parent);
		hold.Down.AddListener(press);
		hold.Up.AddListener(release);
	}

	/// <summary>Two roof pieces and the zones that fill them under zones; the slabs to drop under slabs.</summary>
	static GameObject[] Roof(Transform zones, Transform slabs, UIManager ui)
	{
		// Zone i's First is piece i and its Second the other: Zone1 gets Roof1 then Roof2, and
		// Zone2 gets Roof2 then Roof1.
		var pieces = new[] { Make("Roof1", zones, false), Make("Roof2", zones, false) };
		var drops = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			var drop = Add<RoofDropScript>("Zone" + (i + 1), zones);
			drop.gameObject.AddComponent<Collider>();
			drop.First = pieces[i];
			drop.Second = pieces[1 - i];
			drop.UManager = ui;
			drops[i] = drop.gameObject;
			// One slab per zone, Slab1 and Slab2, tagged Roof Slab.
			Tagged("Slab" + (i + 1), slabs, "Roof Slab");
		}
		return drops;
	}

	/// <summary>A truck that shows two loads as bundles reach it, and count bundles under bundles.</summary>
	static GameObject Truck(Transform parent, Transform bundles, string bundle, int count, UIManager ui)
	{
		var truck = Add<TruckCubeLevel8Script>("Truck", parent);
		truck.gameObject.AddComponent<Collider>();
		// A truck always has two load objects, however many bundles count makes.
		truck.BrickBundles = new[] { Make("Load1", truck.transform, false), Make("Load2", truck.transform, false) };
		truck.UManager = ui;
		for (int i = 1; i <= count; i++)
		{
			// Bundles are numbered from 1 with the given prefix, all tagged BrickBundle: Bag1 and
			// Bag2 for level 4.
			Tagged(bundle + i, bundles, "BrickBundle");
		}
		return truck.gameObject;
	}
}
