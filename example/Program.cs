// The start: plays the Unity host's part. It builds each scene in code (blank placeholders
// for art and sound), runs its frames, passes typed input on and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Name of the scene last loaded. Print puts it at the start of each status line.
	/// </summary>
	static string scene;

	public static void Main()
	{
		Load("Splash");
		// Reads one command per line until input ends; Splash is already loaded before the first
		// command runs.
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	public static void Run(string line)
	{
		// Splitting on spaces makes a[0] the command and the rest its arguments; a missing
		// argument throws IndexOutOfRangeException.
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// An empty line gives null here, so it reaches the default branch and prints as an unknown
		// command.
		switch (a.FirstOrDefault())
		{
			case "scene": Load(a[1]); break;
			case "frames":
				// A count of zero or less runs no frame, but the screen is still printed once.
				for (int i = int.Parse(a[1]); i > 0; i--)
					Frame();
				Print();
				break;
			// The touch stays held across frames until release, with coordinates from the bottom
			// left.
			case "touch": Input.touches = new[] { new Touch { position = new Vector2(F(a[1]), F(a[2])) } }; break;
			case "release": Input.touches = new Touch[0]; break;
			// A tap lasts a single frame, because Frame clears it after OnGUI, and it is measured
			// from the top left.
			case "tap": GUI.tap = new Vector2(F(a[1]), F(a[2])); break;
			case "space": Input.keyUp = "space"; break;
			case "escape": Input.keyDown = KeyCode.Escape; break;
			case "put": Find(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), 0); break;
			// Sends the collision to every component of Ball, carrying the collider of the named
			// object as the other body.
			case "hit": Send(Find("Ball"), "OnCollisionEnter2D", new Collision2D(Find(a[1]).GetComponent<Collider2D>())); break;
			case "enter": Send(Find(a[1]), "OnTriggerEnter2D", Find("Ball").GetComponent<Collider2D>()); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// Throws InvalidOperationException when no object in the scene has that name.
	/// </summary>
	public static GameObject Find(string name) => GameObject.scene.First(g => g.name == name);

	static void Send(GameObject g, string message, object arg)
	{
		// Copies the list first, so a handler that adds a component does not break the loop.
		foreach (var c in g.components.ToList())
			c.Message(message, arg);
	}

	static void Frame()
	{
		// This snapshot means components added during the frame get no Start or updates until the
		// next frame.
		var all = GameObject.scene.SelectMany(g => g.components).ToList();
		// Start runs once per MonoBehaviour, before that frame's first FixedUpdate.
		foreach (var m in all.OfType<MonoBehaviour>().Where(m => !m.started))
		{
			m.started = true;
			m.Message("Start");
		}
		// Each phase visits every component before the next phase begins: all FixedUpdate, then
		// all Update, then all OnGUI.
		foreach (var message in new[] { "FixedUpdate", "Update", "OnGUI" })
			foreach (var c in all)
				c.Message(message);
		// One-frame inputs are cleared only after OnGUI, so GUI.Button sees a tap in the frame it
		// arrives; touches persist.
		GUI.tap = null;
		Input.keyUp = null;
		Input.keyDown = null;
		// A requested load waits until the frame ends, so the rest of the frame still runs on the
		// old scene.
		if (Application.loading != null)
		{
			Load(Application.loading);
			Application.loading = null;
		}
	}

	static void Load(string name)
	{
		Console.WriteLine("load " + name);
		// Marking objects destroyed makes old references compare equal to null through Object's ==
		// operator.
		foreach (var g in GameObject.scene)
			foreach (var o in g.components.Prepend<UnityEngine.Object>(g))
				o.destroyed = true;
		GameObject.scene.Clear();
		scene = name;
		// Every load sets an 800×480 screen, the size the GUI and tests assume.
		Screen.width = 800;
		Screen.height = 480;
		// Only Splash and Scene1 are built; any other name, such as Menu, leaves an empty scene.
		if (name == "Splash")
			new GameObject("Splash").AddComponent<SplashScreenScript>();
		if (name == "Scene1")
			Scene1();
	}

	static void Scene1()
	{
		var sound = new GameObject("SoundEffects");
		sound.AddComponent<AudioSource>();
		var fx = sound.AddComponent<SoundEffectsHelper>();
		fx.goalSound = new AudioClip { name = "goal" };
		fx.kickSound = new AudioClip { name = "kick" };
		fx.endwhistleSound = new AudioClip { name = "endwhistle" };
		fx.MuteTexture = new Texture { name = "Mute" };
		fx.SoundTexture = new Texture { name = "Sound" };
		// The order matters: p and the goals take these texts by index 0 to 3.
		var texts = "Time Goal Result StartTime".Split(' ').Select(n => new GameObject(n)).ToArray();
		foreach (var t in texts)
			t.AddComponent<GUIText>();
		var field = new GameObject("Field");
		var player = Body("Player", 4, -3);
		player.transform.parent = field.transform;
		player.AddComponent<Animator>();
		var p = player.AddComponent<PlayerScript>();
		p.TimeGo = texts[0];
		p.GoalGo = texts[1];
		p.ResultGo = texts[2];
		p.startTimeGo = texts[3];
		p.leftTexture = p.rightTexture = p.jumpTexture = new Texture();
		Body("Opponent", -4, -3).AddComponent<Opponent>();
		Body("Ball", 0, 0).AddComponent<MoveBallScript>().isBall = true;
		foreach (var side in new[] { "LeftGoal", "RightGoal" })
		{
			var goal = new GameObject(side);
			goal.AddComponent<Collider2D>();
			var h = goal.AddComponent<HealthScript>();
			h.GoalGo = texts[1];
			// LeftGoal is the opponent's goal, so a ball entering it scores for the player.
			h.isOpponentGoal = side == "LeftGoal";
		}
	}

	static GameObject Body(string name, float x, float y)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Rigidbody2D>();
		// The bounds are fixed at the start position (1 wide, 2 tall) and do not follow a later
		// put.
		g.AddComponent<Collider2D>().bounds = new Bounds(g.transform.position, new Vector3(1, 2, 0));
		return g;
	}

	static void Print()
	{
		var parts = GameObject.scene.Where(g => g.GetComponent<GUIText>() != null)
			.Select(g => g.name + " \"" + g.GetComponent<GUIText>().text + "\"").ToList();
		if (SoundEffectsHelper.Instance != null)
			parts.Add(SoundEffectsHelper.Instance.GetComponent<AudioSource>().mute ? "sound off" : "sound on");
		// Missing PlayerPrefs keys print as 0.
		parts.Add(string.Join(" ", new[] { "Win", "Lose", "Tie" }.Select(k => k + " " + PlayerPrefs.GetInt(k))));
		Console.WriteLine(scene + ": " + string.Join("  ", parts));
		foreach (var g in GameObject.scene.Where(g => g.GetComponent<Rigidbody2D>() != null))
		{
			Vector3 at = g.transform.position;
			Vector2 v = g.GetComponent<Rigidbody2D>().velocity;
			// Two decimals with InvariantCulture keep the output identical across locales, which
			// the tests match exactly.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at ({1:0.00}, {2:0.00}) moving ({3:0.00}, {4:0.00})", g.name, at.x, at.y, v.x, v.y));
		}
	}
}
