// The game's start: does the engine's part. Builds the five scenes in code, as the scene files
// would hold them, and plays them from commands typed on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Object = UnityEngine.Object;

public static class Program
{
	static readonly string[] scripts = { "Menu", "Menu", "Garage", "Levels", "GamePlay" };
	static bool quit;

	public static void Main()
	{
		quit = false;
		Application.quitting += () => quit = true;
		Application.SetSceneBuilder(Build);
		Application.LoadLevel(0);
		Frame();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var arg = words.Length > 1 ? words[1] : null;
		var number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
		var car = Object.FindObjectsOfType<RCCCarControllerV2>().FirstOrDefault()?.gameObject;
		var ads = GameObject.Find("Ad Controller");
		switch (words.FirstOrDefault())
		{
		case null:
			return;
		case "show":
			Show();
			return;
		case "wait" when number:
			for (var frames = Math.Round(value * 30); frames > 0; frames--)
				Application.RunFrame(1 / 30f);
			return;
		case "click" when arg != null && GameObject.Find(arg):
			GameObject.Find(scripts[Application.loadedLevel]).SendMessage(arg);
			break;
		case "drive" when number && car:
			car.GetComponent<Rigidbody>().velocity = Quaternion.Euler(0, car.transform.eulerAngles.y, 0) * Vector3.forward * (value / 3.6f);
			break;
		case "enter" when arg != null && car:
			car.SendMessage("OnTriggerEnter", Thing(arg).AddComponent<Collider>());
			break;
		case "hit" when arg != null && car:
			car.SendMessage("OnCollisionEnter", new Collision { gameObject = Thing(arg) });
			break;
		case "buy" when arg != null && ads:
			ads.GetComponent<GoogleMobileAdsDemoScript>().Purchase(arg);
			Console.WriteLine(GoogleMobileAdsDemoScript.OutputMessage);
			break;
		default:
			Console.WriteLine("error: cannot do \"" + line.Trim() + "\" here");
			return;
		}
		Frame();
	}

	// One frame; when it loads a scene, two more, so that the new scene and what its Start
	// activates have started.
	static void Frame()
	{
		var script = GameObject.Find(scripts[Application.loadedLevel]);
		Application.RunFrame(1 / 30f);
		for (var frames = 0; frames < 2 && !script; frames++)
			Application.RunFrame(1 / 30f);
	}

	static GameObject Thing(string tag)
	{
		var thing = new GameObject(tag) { tag = tag };
		Object.Destroy(thing);
		return thing;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (var root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
			Show(root, "");
		Console.WriteLine("prefs:");
		if (File.Exists("PlayerPrefs.txt"))
			foreach (var pref in File.ReadAllLines("PlayerPrefs.txt").OrderBy(l => l.Split('=')[0], StringComparer.Ordinal))
				Console.WriteLine(" " + pref);
	}

	static void Show(Transform transform, string indent)
	{
		var o = transform.gameObject;
		var line = indent + o.name;
		if (o.GetComponent<Text>() is { enabled: true } text)
			line += " \"" + text.text.Replace("\n", "\\n") + "\"";
		if (o.GetComponent<Image>() is { enabled: true } image)
			line += " color " + Numbers(image.color.r, image.color.g, image.color.b, image.color.a);
		if (o.GetComponent<Light>() is { enabled: true } light)
			line += " light " + Numbers(light.intensity);
		if (o.GetComponent<Camera>() is Camera camera)
			line += camera.enabled ? " camera on" : " camera off";
		if (o.GetComponent<AudioSource>() is AudioSource audio)
			line += audio.enabled ? " audio on" : " audio off";
		var p = transform.position;
		if (p.magnitude > 0)
			line += " at " + Numbers(p.x, p.y, p.z);
		var r = transform.eulerAngles;
		if (r.magnitude > 0)
			line += " turned " + Numbers(r.x, r.y, r.z);
		Console.WriteLine(line);
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf)
				Show(child, indent + "  ");
	}

	static string Numbers(params float[] values)
	{
		var text = string.Join(", ", values.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture)));
		return values.Length > 1 ? "(" + text + ")" : text;
	}

	static void Build(int scene)
	{
		switch (scene)
		{
		case 0:
			var splash = Make("Menu");
			splash.AddComponent<MainMenu>();
			Audio(splash);
			Set(Make("Logo").AddComponent<TimedObjectDestructor>(), "m_TimeOut", 2f);
			var play = Buttons(Make("Play", splash, false), "PlayBtn");
			splash.AddComponent<TimedObjectActivator>().entries.entries = new[] {
				new TimedObjectActivator.Entry { target = play, action = TimedObjectActivator.Action.Activate, delay = 2 } };
			break;
		case 1:
			var menu = Make("Menu");
			menu.AddComponent<LevelMode>();
			Audio(menu);
			Buttons(menu, "CareerMode", "FreePlay", "Quit");
			Make("Ad Controller").AddComponent<GoogleMobileAdsDemoScript>();
			Make("Interstitial").AddComponent<InsterstitialCalling>();
			break;
		case 2:
			Garage();
			break;
		case 3:
			var levels = Make("Levels");
			var selection = levels.AddComponent<LevelSelection>();
			Audio(levels);
			selection.locks = Enumerable.Range(2, 5).Select(i => Make("Lock" + i, levels)).ToArray();
			selection.loading = Make("Loading", levels, false);
			selection.completedLevelText = Label("LevelText", levels);
			Buttons(levels, "Level", "Back");
			break;
		case 4:
			GamePlay();
			break;
		}
	}

	static void Garage()
	{
		var garage = Make("Garage");
		var selection = garage.AddComponent<VehicleSelection>();
		Audio(garage);
		var types = new[] { Make("Cars", garage), Make("Trucks", garage, false), Make("Buses", garage, false) };
		selection.typeVehicleParent = types;
		selection.Cars = Enumerable.Range(1, 5).Select(i => Vehicle("Car" + i, types[0], i == 1)).ToArray();
		selection.trucks = new[] { Vehicle("Truck", types[1], true) };
		selection.Buses = new[] { Vehicle("Bus", types[2], true) };
		selection.typeText = new[] { "CARS", "TRUCKS", "BUSES" }.Select(n => Label("Type", garage, n)).ToArray();
		selection.typeText[1].enabled = selection.typeText[2].enabled = false;
		selection.specsText = new[] { "Power", "Torque", "Drive", "Weight", "Price" }.Select(n => Label(n, garage)).ToArray();
		selection.vehicleLocks = Enumerable.Range(1, 6).Select(i => Make("Lock" + i, garage, false)).ToArray();
		selection.leftButton = Make("LeftButton", garage, false);
		selection.rightButton = Make("RightButton", garage);
		selection.leftTypeBtn = Make("LeftTypeButton", garage, false);
		selection.rightTypBtn = Make("RightTypeButton", garage);
		selection.selectBtn = Make("SelectButton", garage);
		Buttons(garage, "UnlockButton", "BackBtn");
		selection.InsufficientXPDailogue = Buttons(Make("InsufficientXP", garage, false), "CancelButton");
		selection.unlockDailogue = Buttons(Make("Unlock", garage, false), "Okay", "CancelButton");
		selection.loading = Make("Loading", garage, false);
		selection.completedLevelText = Label("LevelText", garage);
		selection.xpText = Label("XPText", garage);

		GameObject Vehicle(string name, GameObject type, bool active)
		{
			var vehicle = Make(name, type, active);
			vehicle.AddComponent<VehicleRotation>();
			return vehicle;
		}
	}

	static void GamePlay()
	{
		var root = Make("GamePlay");
		var gamePlay = root.AddComponent<GamePlay>();
		gamePlay.levels = Enumerable.Range(1, 6).Select(i => Make("Level" + i, root, false)).ToArray();
		gamePlay.leftInd = Make("LeftInd", root).AddComponent<Image>();
		gamePlay.rightInd = Make("RightInd", root).AddComponent<Image>();
		gamePlay.hazard = Make("HazardInd", root).AddComponent<Image>();
		gamePlay.XpText = Label("XPText", root);
		gamePlay.mistakeCounterText = Label("Mistakes", root);
		gamePlay.TimeText = Label("Time", root);
		var comment = Label("Comment", root);
		Buttons(root, "LeftIndicator", "RightIndicator", "Hazards", "Horn", "SeatBelt", "CameraButton", "Pause");
		gamePlay.tutorialDailogue = Buttons(Make("Tutorial", root, false), "DailogueCancelButton");
		gamePlay.testLevelTutorialDailogue = Buttons(Make("TestTutorial", root, false), "DailogueCancelButton");
		gamePlay.PauseDailogue = Buttons(Make("PauseDialog", root, false), "Resume", "Restart", "MainMenu");
		var complete = gamePlay.MissionCompleteDailogue = Buttons(Make("MissionCompleteDialog", root, false), "NextLevel");
		gamePlay.xpText1 = Label("XPText", complete);
		gamePlay.mistakeCountertxt1 = Label("Mistakes", complete);
		gamePlay.timeTxt1 = Label("Time", complete);
		var fail = gamePlay.levelFaildailogue = Buttons(Make("LevelFailDialog", root, false), "Restart", "MainMenu");
		gamePlay.xpText2 = Label("XPText", fail);
		gamePlay.loading = Make("Loading", root, false);
		var mainCamera = Make("Main Camera");
		mainCamera.tag = "MainCamera";
		var camera = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<RCCCarCamera>();
		Make("Ad Controller").AddComponent<GoogleMobileAdsDemoScript>();
		gamePlay.cars = Enumerable.Range(1, 7).Select(i => Car("Car" + i)).ToArray();

		GameObject Car(string name)
		{
			var car = Make(name, root, false);
			car.AddComponent<Rigidbody>();
			car.AddComponent<RCCCarControllerV2>();
			var controller = car.AddComponent<CarController>();
			controller.gp = gamePlay;
			controller.mainCamera = camera;
			controller.commentText = comment;
			controller.belt = Make("Belt", car);
			controller.leftIndicator = Make("LeftLamp", car).AddComponent<Light>();
			controller.RightIndicator = Make("RightLamp", car).AddComponent<Light>();
			controller.hornAudio = Make("HornAudio", car).AddComponent<AudioSource>();
			controller.hornAudio.enabled = false;
			var cam = Make("Cam", car);
			controller.cam = cam.AddComponent<Camera>();
			controller.cam.enabled = false;
			var follow = cam.AddComponent<SmoothFollow>();
			Set(follow, "target", car.transform);
			Set(follow, "rotationDamping", 3f);
			Set(follow, "heightDamping", 2f);
			return car;
		}
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Buttons(GameObject parent, params string[] names)
	{
		foreach (var name in names)
			Make(name, parent);
		return parent;
	}

	static void Audio(GameObject o)
	{
		o.AddComponent<AudioSource>().clip = new AudioClip();
	}

	// Sets a private [SerializeField] field, as loading a scene file does.
	static void Set(object component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}
}
