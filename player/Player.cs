// The player: does the host's part on the engine stand-in in stubs/. It builds each scene in code, wires
// the scripts' fields to its objects, runs the frames and delivers taps, keys and collisions typed as commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Registers the scenes, loads the one named by the first argument or LogoScreen, then runs one
	/// command per input line. Engine.quit is checked before each read, so a command that quits
	/// ends the loop, as does the end of input.
	/// </summary>
	public static void Main(string[] args)
	{
		Register();
		Load(args.Length > 0 ? args[0] : "LogoScreen");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Run(string line)
	{
		// Trims the line and splits it on single spaces, so "tap
		// LevelSelectionScript.LevelButtonClicked 2" gives a handler and the number 2, and type
		// rejoins every word after the name as the text. A missing word, a bad number or a
		// script's exception lands in the catch, which prints it and keeps the loop going.
		string[] w = line.Trim().Split(' ');
		if (w[0] == "" || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				case "tap": Tap(w[1], w.Length > 2 ? int.Parse(w[2]) : (int?)null); break;
				case "type": Type(w[1], string.Join(" ", w.Skip(2))); break;
				case "key": Key(Enum.Parse<KeyCode>(w[1])); break;
				// Uses the invariant culture, so "0.5" is half a second whatever the locale.
				case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "enter": Enter(w[1], w[2]); break;
				case "hit": Hit(w[1]); break;
				case "load": Load(w[1]); break;
				case "look": Look(); break;
				case "prefs": foreach (string p in PlayerPrefs.Lines()) Console.WriteLine(p); break;
				default: throw new Exception("unknown command " + w[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>Runs a frame; when it loaded a scene, says so and runs the new scene's first frame.</summary>
	public static void Step()
	{
		// A frame performs a queued load only at its end, so the new scene's scripts have had no
		// Awake or Start yet, and the second frame runs them. A change in Engine.loads is what
		// shows that a load happened.
		int loads = Engine.loads;
		Engine.Frame();
		if (Engine.loads == loads) return;
		Console.WriteLine("scene " + Application.loadedLevelName);
		Engine.Frame();
	}

	public static void Load(string scene)
	{
		// LoadLevel only queues the scene, and the frame in Step performs it. A name that is not
		// registered logs an error, and Step then runs one frame of the current scene.
		Application.LoadLevel(scene);
		Step();
	}

	/// <summary>Calls a public handler of a script in the scene, as a button wired to it does.</summary>
	public static void Tap(string handler, int? n = null)
	{
		// The handler is written Script.Method. The type comes from the game scripts' assembly,
		// the target is the first active object carrying that script, and GetMethod sees public
		// methods only. Without a dot, p[1] is missing and Run reports the error.
		string[] p = handler.Split('.');
		System.Type type = typeof(LogoScreenScrip).Assembly.GetType(p[0]) ?? throw new Exception("no script " + p[0]);
		object script = UnityEngine.Object.FindObjectOfType(type) ?? throw new Exception("no active " + p[0]);
		MethodInfo m = type.GetMethod(p[1]) ?? throw new Exception("no handler " + handler);
		// DoNotWrapExceptions lets a handler's exception come out as itself rather than inside a
		// TargetInvocationException, so Run prints the script's own message.
		m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, n == null ? null : new object[] { n.Value }, null);
		Step();
	}

	/// <summary>
	/// Sets the text and runs no frame, so scripts see it only when a later handler reads the
	/// field.
	/// </summary>
	public static void Type(string name, string text)
	{
		(Active(name).GetComponent<InputField>() ?? throw new Exception(name + " has no InputField")).text = text;
	}

	public static void Key(KeyCode key)
	{
		// The frame in Step moves the key into Input.down at its start and clears it at its end,
		// so GetKeyDown holds for that one frame only.
		Input.Press(key);
		Step();
	}

	public static void Wait(float seconds)
	{
		// The count is the seconds divided by the fixed 0.02 s step, rounded: Wait(6) runs 300
		// frames and Wait(0.02f) runs one. With Time.timeScale at 0 the frames still run, but game
		// time does not advance.
		for (int i = 0; i < Math.Round(seconds / Engine.step); i++) Step();
	}

	public static void Enter(string trigger, string other)
	{
		GameObject t = Active(trigger), o = Active(other);
		// The other object is given a Collider when it has none and keeps it for the rest of the
		// scene. Every script on the trigger gets OnTriggerEnter with that collider, so a script
		// checking tags sees the other object's tag, such as the level's Bus, which is tagged
		// Player.
		Engine.Message(t, "OnTriggerEnter", o.GetComponent<Collider>() ?? o.AddComponent<Collider>());
		Step();
	}

	public static void Hit(string name)
	{
		Engine.Message(Active(name), "OnCollisionEnter", new Collision());
		Step();
	}

	/// <summary>
	/// Includes objects that are off and returns the first match in creation order. A level has two
	/// objects named cashText, and Find gives the game over panel's, because it is built before the
	/// complete panel's.
	/// </summary>
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new Exception("no object " + name);

	static GameObject Active(string name)
	{
		GameObject g = Find(name);
		// Goes by activeInHierarchy, so an object that is itself on but sits under an off parent
		// is refused too.
		return g.activeInHierarchy ? g : throw new Exception(name + " is off and touches nothing");
	}

	public static void Look()
	{
		foreach (GameObject g in Engine.objects.Where(o => o.transform.parent == null)) Look(g.transform, "");
	}

	static void Look(Transform t, string indent)
	{
		GameObject g = t.gameObject;
		// A line holds the name, then "off" when the object itself is off, the quoted text (a Text
		// wins over an InputField), image on or off, and position, rotation and scale only where
		// they differ from zero or 1,1,1. It ends with the Animator's true bools, as in MainCamera
		// gotobus1.
		string line = indent + g.name + (g.activeSelf ? "" : " off");
		string text = g.GetComponent<Text>()?.text ?? g.GetComponent<InputField>()?.text;
		if (text != null) line += " \"" + text + "\"";
		Image image = g.GetComponent<Image>();
		if (image != null) line += image.enabled ? " image on" : " image off";
		if (!t.localPosition.Equals(new Vector3())) line += " position " + t.localPosition;
		if (!t.eulerAngles.Equals(new Vector3())) line += " rotation " + t.eulerAngles;
		if (!t.localScale.Equals(new Vector3(1, 1, 1))) line += " scale " + t.localScale;
		Animator animator = g.GetComponent<Animator>();
		if (animator != null) line += string.Concat(animator.bools.Where(b => b.Value).Select(b => " " + b.Key));
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i), indent + "  ");
	}

	/// <summary>Registers the scenes in build order; each builder makes the objects that the scripts need.</summary>
	public static void Register()
	{
		// The order of these calls is the build index: LogoScreen 0, MainMenu 1, BusSelection 2,
		// LevelSelection 3, Level1 to Level10 are 4 to 13, ObjectSelection 14 and InputFieldTest
		// 15. Builders run at each load, so every load makes fresh objects.
		Scene("LogoScreen", () =>
		{
			LogoScreenScrip s = Add<LogoScreenScrip>("LogoScreenScrip");
			s.ProfileDialog = Obj("ProfileDialog", null, false);
			s.CountineButton = Obj("CountineButton");
			s.TapToCountine = Obj("TapToCountine");
			s.Name = Add<InputField>("Name", s.ProfileDialog);
			s.Age = Add<InputField>("Age", s.ProfileDialog);
		});
		Scene("MainMenu", () =>
		{
			MainMenuScriptNew m = Add<MainMenuScriptNew>("MainMenuScriptNew");
			m.MainMenuButtons = Obj("MainMenuButtons");
			m.RateUsDialog = Obj("RateUsDialog", null, false);
			m.ExitDialog = Obj("ExitDialog", null, false);
			MainMenuAnimationScript a = Add<MainMenuAnimationScript>("MainMenuAnimationScript");
			a.img1 = Obj("img1", null, false);
			a.img2 = Obj("img2", null, false);
			a.img3 = Obj("img3", null, false);
			a.img4 = Obj("img4", null, false);
		});
		Scene("BusSelection", () =>
		{
			BusSelectionScriptNew b = Add<BusSelectionScriptNew>("BusSelectionScriptNew");
			b.MainCamera = Add<Animator>("MainCamera");
			b.MainCamera.SetBool("gotobus1", true);
			b.cashText = Add<Text>("cashText");
			b.BuyButton = Obj("BuyButton", null, false);
			b.Locked = Obj("Locked", null, false);
			b.PriceBar = Obj("PriceBar", null, false);
			b.BusPriceText = Add<Text>("BusPriceText", b.PriceBar);
			b.busPrices = new[] { 5000, 10000, 15000 };
			b.BuyDialog = Obj("BuyDialog", null, false);
			b.NotEnoughCashDialog = Obj("NotEnoughCashDialog", null, false);
			b.leftButton = Obj("leftButton");
			b.rightButton = Obj("rightButton");
			b.VideoButton = Obj("VideoButton", null, false);
			b.unlockAll = Obj("unlockAll");
			b.Bar1 = Obj("Bar1");
			b.Bar2 = Obj("Bar2");
			b.Bar3 = Obj("Bar3");
			b.Bar4 = Obj("Bar4");
			Add<GoogleMobileAdsDemoScript>("GoogleMobileAdsDemoScript");
		});
		Scene("LevelSelection", () =>
		{
			Add<LevelSelectionScript>("LevelSelectionScript").locks = Array("locks", 10, true);
			Add<Image>("Loading").enabled = false;
			Add<AudioSource>("buttonclick");
		});
		// All ten levels share one builder, so they differ only in name and index.
		for (int n = 1; n <= 10; n++) Scene("Level" + n, Level);
		Scene("ObjectSelection", () => Add<ObjectSelection>("ObjectSelection").Objects = Array("Objects", 3, true));
		Scene("InputFieldTest", () =>
		{
			InputFieldTestScript s = Add<InputFieldTestScript>("InputFieldTestScript");
			s.inputfromuser = Add<InputField>("inputfromuser");
			s.Ok = Obj("Ok");
			Add<Text>("label", s.Ok);
		});
	}

	static void Level()
	{
		BusSelectedScript bus = Add<BusSelectedScript>("Bus");
		// The tag lets ReachedParkingScript's CompareTag("Player") match when the host enters a
		// stop with Bus.
		bus.gameObject.tag = "Player";
		bus.bus1 = Obj("bus1", bus.gameObject, false);
		bus.bus2 = Obj("bus2", bus.gameObject, false);
		bus.bus3 = Obj("bus3", bus.gameObject, false);
		bus.bus4 = Obj("bus4", bus.gameObject, false);
		bus.siren = Obj("siren", bus.gameObject);

		CameraButtonScript c = Add<CameraButtonScript>("CameraButtonScript");
		c.COM = Obj("COM");
		c.camera1 = Obj("camera1", c.COM);
		c.DashBoardcamera1 = Obj("DashBoardcamera1", null, false);
		c.dashBoard = Obj("dashBoard", null, false);

		ObjectiveDialogScript o = Add<ObjectiveDialogScript>("ObjectiveDialogScript");
		o.ObjectiveDialog = Obj("ObjectiveDialog");
		o.Extras = Array("Extras", 3, false);

		ReachedParkingScript stop = Add<ReachedParkingScript>("ParkingStop");
		stop.playerCamera = c.camera1;
		// Both stops have a child named parkingCamera. Find returns ParkingStop's because it is
		// built first, so LastStop's is reached only through this field.
		stop.parkingCamera = Obj("parkingCamera", stop.gameObject, false);
		stop.passengers = Enumerable.Range(0, 3).Select(i => Passenger("passengers[" + i + "]", stop.gameObject)).ToArray();
		Add<EndAudiencePosition>("DropOff");

		ReachedParkingScript last = Add<ReachedParkingScript>("LastStop");
		last.playerCamera = c.camera1;
		last.parkingCamera = Obj("parkingCamera", last.gameObject, false);
		last.endAudiencePositionFinal = Add<EndAudiencePositionFinal>("FinalDropOff");
		last.endAudiencePositionFinal.passenger1 = Passenger("passenger1", last.endAudiencePositionFinal.gameObject);
		last.endAudiencePositionFinal.passenger2 = Passenger("passenger2", last.endAudiencePositionFinal.gameObject);
		last.endAudiencePositionFinal.passenger3 = Passenger("passenger3", last.endAudiencePositionFinal.gameObject);

		Add<OnHurdleHit>("Hurdle");

		GaldelorBhaiKiFarmaish manager = Add<GaldelorBhaiKiFarmaish>("GaldelorBhaiKiFarmaish");
		// The panels are built off under the manager, so a panel shows only once it is set active
		// itself.
		GameOverScript over = Add<GameOverScript>("GameOverPanel", manager.gameObject, false);
		over.cashText = Add<Text>("cashText", over.gameObject);
		over.fuelText = Add<Text>("fuelText", over.gameObject);
		over.distanceText = Add<Text>("distanceText", over.gameObject);
		over.levelFailPrice = new int[10];
		manager.GameOverPanel = over.gameObject;
		GameCompleteScript complete = Add<GameCompleteScript>("GameCompletePanel", manager.gameObject, false);
		complete.cashText = Add<Text>("cashText", complete.gameObject);
		complete.fuelText = Add<Text>("fuelText", complete.gameObject);
		complete.distanceText = Add<Text>("distanceText", complete.gameObject);
		complete.levelWinPrice = new int[10];
		manager.GameCompletePanel = complete.gameObject;

		Add<AudioSource>("buttonclick");
	}

	static void Scene(string name, Action build) => Engine.scenes.Add((name, build));

	static GameObject Obj(string name, GameObject parent = null, bool on = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.SetActive(on);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, bool on = true) where T : Component, new() => Obj(name, parent, on).AddComponent<T>();

	/// <summary>The objects of an array field, named after it: locks[0], locks[1], …</summary>
	static GameObject[] Array(string field, int count, bool on) => Enumerable.Range(0, count).Select(i => Obj(field + "[" + i + "]", null, on)).ToArray();

	static GameObject Passenger(string name, GameObject parent)
	{
		GameObject g = Obj(name, parent, false);
		g.tag = "passengers";
		return g;
	}
}
