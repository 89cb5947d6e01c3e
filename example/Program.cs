// The host's part, which Unity does from scene files: builds the three scenes in code, runs their
// frames, and turns typed commands into taps and collisions.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each of the three scenes in code as trees of GameObjects wired to the game's scripts,
/// then drives the Engine from console commands. Main gives Engine the builder array, queues scene
/// 0 and builds it, and each wait then runs whole frames, in which any scene switch a script queued
/// gets built. Press and Enter stand in for taps and trigger collisions, and Show prints every
/// active object with its path and state. Many objects share a name, such as each truck's body or
/// each level's checkpoints, so lookups by name reach only the active ones.
/// </summary>
public static class Program
{
	// The scene builders by build index: 0 splash, 1 menu, 2 play.
	public static readonly Action[] scenes = { Splash, Menu, Play };

	/// <summary>
	/// The constructor adds the object to Engine.objects, and a null parent leaves it at the root.
	/// Find and the tag lookup skip inactive objects, so whatever is made inactive here stays out
	/// of the commands' reach until a script shows it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.SetActive(active);
		o.transform.SetParent(parent?.transform);
		return o;
	}

	/// <summary>
	/// Panels start hidden with playareads attached; the engine starts a script only in a frame
	/// where its object is active, so that Start waits for the panel's first showing.
	/// </summary>
	static GameObject Panel(string name, GameObject parent = null)
	{
		GameObject o = Make(name, parent, false);
		o.AddComponent<playareads>();
		return o;
	}

	static void Splash()
	{
		Make("splash").AddComponent<loadads>();
	}

	static void Menu()
	{
		GameObject menu = Make("menu");
		LevelManager m = menu.AddComponent<LevelManager>();
		menu.AddComponent<menuloadads>();
		m.mainmenu = Make("mainmenu");
		m.vehichleselection = Make("vehichleselection", null, false);
		m.trucks = Enumerable.Range(1, 4).Select(i => Make("truck" + i, m.vehichleselection, false)).ToArray();
		m.levelselection = Make("levelselection", null, false);
		m.levelselection.AddComponent<levelselectionads>();
		m.locks = Enumerable.Range(0, 11).Select(i => Make("lock" + i, m.levelselection, i > 0)).ToArray();
		m.loading = Make("loading", null, false);
	}

	static void Play()
	{
		GameObject g = Make("gameplay");
		gameplay p = g.AddComponent<gameplay>();
		g.AddComponent<loadplayareads>();
		g.AddComponent<countdowntimer>();
		p.Timer = Make("Timer").AddComponent<Text>();
		p.trucks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			p.trucks[i] = Make("truck" + (i + 1), null, false, "car");
			// All four bodies share the name "body" and the Player tag, so a lookup by either
			// reaches the body of the first active truck.
			GameObject body = Make("body", p.trucks[i], true, "Player");
			body.AddComponent<Collider>();
			body.AddComponent<Rigidbody>();
			Make("wheel", p.trucks[i]).AddComponent<rotation_script>().speed = 10;
		}
		p.maincamera = Make("maincamera", null, false);
		p.cam2 = Make("cam2", null, false);
		p.cam3 = Make("cam3", null, false);
		p.cam4 = Make("cam4", null, false);
		p.LevelFailed = Panel("LevelFailed");
		p.pausepannel = Panel("pausepannel");
		GameObject complete = Panel("LevelComplete");
		Panel("panel", Make("gameComplete"));
		GameObject control = Make("ControlCamera");
		GameObject[] celebration = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			celebration[i] = Make("celebration" + (i + 1), null, false);
			celebration[i].transform.position = new Vector3(0, 3, -6);
			celebration[i].AddComponent<rotatearound>().truck = p.trucks[i];
		}
		GameObject rig = Make("InputRig");
		rig.AddComponent<ControlFreak2.InputRig>();
		p.Levels = new GameObject[10];
		p.LevelPos = new GameObject[10];
		for (int l = 0; l < 10; l++)
		{
			p.Levels[l] = Make("Level" + (l + 1), null, false);
			p.LevelPos[l] = Make("start", p.Levels[l]);
			// Level l + 1 starts at x = 10(l + 1) with a heading of 30(l + 1) degrees: Level5, l =
			// 4, starts at (50, 0, 5) facing 150.
			p.LevelPos[l].transform.position = new Vector3(10 * (l + 1), 0, 5);
			p.LevelPos[l].transform.eulerAngles = new Vector3(0, 30 * (l + 1), 0);
			GameObject cps = Make("checkpoints", p.Levels[l]);
			for (int c = 0; c < 3; c++)
			{
				// Only cp1 starts active and only cp3 is marked last; all three share their
				// level's group and the one input rig.
				Check_points cp = Make("cp" + (c + 1), cps, c == 0).AddComponent<Check_points>();
				cp.cpGroup = cps;
				cp.cfrig = rig;
				cp.lastcheckpoint = c == 2;
				cp.gameObject.AddComponent<rotatecheckpoint>();
				cp.gameObject.AddComponent<Collider>();
			}
			win w = Make("finish", p.Levels[l]).AddComponent<win>();
			w.gameObject.AddComponent<Collider>();
			w.LevelComplete = complete;
			w.ControlCamera = control;
			w.celebrationcameras = celebration;
			LevelFailed water = Make("water", p.Levels[l]).AddComponent<LevelFailed>();
			water.gameObject.AddComponent<Collider>();
			water.Failpannel = p.LevelFailed;
		}
		Make("arrow").AddComponent<checkpointtarget>();
		// target2 is built first so target1 can hold it as its next; Target leaves it active, so
		// it is hidden only once target1 exists.
		GameObject target2 = Target("target2", Make("marker", null, false), new Vector3(40, 0, -30));
		Target("target1", target2, new Vector3(-20, 0, 20));
		target2.SetActive(false);
		Make("pointer").AddComponent<lookat>();
		// A Collider with the default Untagged tag, for contact by something that is not the
		// player.
		Make("crate").AddComponent<Collider>();
	}

	static GameObject Target(string name, GameObject next, Vector3 position)
	{
		GameObject o = Make(name, null, true, "target");
		o.transform.position = position;
		o.AddComponent<TargetHandler>().target2 = next;
		o.AddComponent<bl_MiniMapItem>();
		o.AddComponent<Collider>();
		return o;
	}

	public static void Main()
	{
		Engine.scenes = scenes;
		// LoadLevel only queues index 0; Run(0) builds that scene without running a frame, since
		// round(0 / frame) is 0.
		Application.LoadLevel(0);
		Engine.Run(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			// At most three parts, so the last keeps its spaces: "press OpenURL a b" gives the
			// text "a b".
			string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			// The invariant culture reads "0.5" alike in every locale; Run rounds to whole frames,
			// so "wait 0.1" runs 6.
			if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
			else if (w.Length > 1 && w[0] == "press") Press(w[1], w.Length > 2 ? w[2] : null);
			else if (w.Length > 1 && w[0] == "enter") Enter(w[1], w.Length > 2 ? w[2] : null);
			else if (w.Length == 1 && w[0] == "show") Show();
			else Console.WriteLine("usage: wait SECONDS | press METHOD [TEXT] | enter TRIGGER [OBJECT] | show");
		}
	}

	// A tap on a UI button: the public method of an active script.
	static void Press(string method, string text)
	{
		// Scripts are searched in creation order among active objects, and only methods declared
		// by the script's own type count, so MonoBehaviour's Invoke is never a button; where
		// several scripts declare the name, the first made wins. Call passes the text only to a
		// method with parameters, so a one-parameter method pressed without TEXT gets null.
		MonoBehaviour b = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
			.FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (b == null) Console.WriteLine("no active script has a button " + method);
		else Engine.Call(b, method, text);
	}

	static void Enter(string trigger, string other)
	{
		GameObject t = GameObject.Find(trigger);
		// With no OBJECT named, the other side is the first active object tagged Player.
		GameObject o = other == null ? GameObject.FindGameObjectWithTag("Player") : GameObject.Find(other);
		// Both must be active, as Find skips inactive objects, and carry a Collider; the message
		// then goes to every script on the trigger.
		if (t?.GetComponent<Collider>() == null) Console.WriteLine("no active trigger " + trigger + " with a Collider");
		else if (o?.GetComponent<Collider>() == null) Console.WriteLine("no active " + (other ?? "Player") + " with a Collider");
		else t.SendMessage("OnTriggerEnter", o.GetComponent<Collider>());
	}

	static string Format(Vector3 v)
	{
		// Each coordinate is rounded to two places, and adding 0f turns a negative zero into 0, so
		// -0.001 prints as 0, not -0.
		return "(" + string.Join(", ", new[] { v.x, v.y, v.z }.Select(c => (MathF.Round(c, 2) + 0f).ToString(CultureInfo.InvariantCulture))) + ")";
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", unlocklevel " + PlayerPrefs.GetInt("unlocklevel"));
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			string path = o.name;
			for (Transform t = o.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
			Vector3 p = o.transform.position, a = o.transform.eulerAngles;
			if (p.x != 0 || p.y != 0 || p.z != 0) path += " at " + Format(p);
			if (a.x != 0 || a.y != 0 || a.z != 0) path += " angles " + Format(a);
			if (o.GetComponent<Text>() != null) path += " text \"" + o.GetComponent<Text>().text + "\"";
			if (o.GetComponent<Rigidbody>()?.isKinematic == true) path += " kinematic";
			// Only an InputRig lists switches; any other object gives an empty dictionary and adds
			// nothing.
			foreach (var s in o.GetComponent<ControlFreak2.InputRig>()?.switches ?? new()) path += " switch " + s.Key + "=" + s.Value;
			Console.WriteLine("  " + path);
		}
	}
}
