// The start: does the host engine's part and no more. It builds the scenes "preMenu" and "preGame"
// (Scenes.cs) when the game loads them, runs frames, and reads one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Each EngineLoop.Frame call advances the game by this fixed step, so one second of game time
	/// is 30 frames.
	/// </summary>
	const float FrameTime = 1f / 30f;

	const string Help = @"commands, one a line (paths as a/b/c):
  click PATH | press PATH | release PATH | drag PATH X Y   touch a UI object
  key KEY                                                  press and release a key (Escape, Space, PageUp...)
  wait SECONDS                                             run frames
  enter A B | exit A B | collide A B                       contact between two objects
  pose PATH X Y Z [RX RY RZ] | velocity PATH X Y Z         what physics would give
  background                                               the app is sent to the background
  show PATH                                                active state and the labels and sprites under it
  quit";

	static int Main(string[] args)
	{
		// The loop stops one short of the end, so a trailing --prefs with no value is ignored. If
		// the flag appears more than once, the last path given wins.
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs") PlayerPrefs.path = args[i + 1];
		// The builders must be registered before the first LoadScene, or "preMenu" would have
		// nothing to build. The single frame after it lets the menu start before the first command
		// is read.
		Scenes.Register();
		EngineLoop.LoadScene("preMenu");
		EngineLoop.Frame(FrameTime);
		string line;
		// Input stops at end of stream or once quitRequested is set, either by the quit command or
		// by the game. Preferences are saved after either.
		while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without an echo and without
			// running a frame.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// The null separator splits on any whitespace. A missing argument (index out of
			// range), a bad number or an unknown key name throws; the error is printed and the
			// next line is still read.
			try { Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same on any system locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find(string path)
	{
		GameObject g = EngineLoop.FindAny(path);
		if (g == null) throw new ArgumentException("no object " + path);
		return g;
	}

	/// <summary>
	/// A player touches only what is shown on the screen, around the UI's centre, and has its collider
	/// on. A scroll view's area stays on the screen while it moves its content.
	/// </summary>
	static GameObject Touchable(string path)
	{
		GameObject g = Find(path);
		Collider c = g.GetComponent<Collider>();
		// An object with no collider passes this check. Only a collider that exists and is
		// disabled refuses the touch.
		if (!g.activeInHierarchy || (c != null && !c.enabled)) throw new ArgumentException("refused: " + path + " is " + (g.activeInHierarchy ? "disabled" : "inactive"));
		Vector3 at = g.transform.position;
		// Positions are compared with half the screen because the UI is centred on the origin. On
		// a screen 1280 wide, x = 700 is refused and x = 600 is accepted.
		if (g.GetComponent<UIScrollView>() == null && (Mathf.Abs(at.x) > Screen.width / 2f || Mathf.Abs(at.y) > Screen.height / 2f)) throw new ArgumentException("refused: " + path + " is off the screen");
		return g;
	}

	static void Touch(GameObject g, Vector3 at)
	{
		// Only touch slot 0 is used, and each call replaces it, so there is a single active touch
		// at any time.
		UICamera.mTouches[0] = new UICamera.MouseOrTouch { current = g, pos = at };
		UICamera.lastTouchPosition = at;
		Input.mousePosition = at;
	}

	static void Run(string[] a)
	{
		switch (a[0])
		{
		case "click":
		{
			GameObject g = Touchable(a[1]);
			Touch(g, g.transform.position);
			g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			UICamera.mTouches.Clear();
			break;
		}
		case "press":
		{
			GameObject g = Touchable(a[1]);
			Touch(g, g.transform.position);
			g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			break;
		}
		case "release":
		{
			// Release uses Find rather than Touchable, so an object that went inactive or off the
			// screen after being pressed can still be let go.
			GameObject g = Find(a[1]);
			g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			UICamera.mTouches.Clear();
			break;
		}
		case "drag":
		{
			GameObject g = Touchable(a[1]);
			UICamera.MouseOrTouch touch;
			// A new press starts only when slot 0 is empty or holds another object, so a run of
			// drags on one object continues the same press.
			if (!UICamera.mTouches.TryGetValue(0, out touch) || touch.current != g)
			{
				Touch(g, g.transform.position);
				g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}
			// From is read before Touch moves the touch point. A fresh press on an object at (0,0)
			// followed by "drag P 100 0" sends OnDrag (100,0); a second "drag P 150 0" then sends
			// (50,0).
			Vector3 from = UICamera.lastTouchPosition, to = new Vector3(F(a[2]), F(a[3]), 0);
			Touch(g, to);
			g.SendMessage("OnDrag", (Vector2)(to - from), SendMessageOptions.DontRequireReceiver);
			break;
		}
		case "key":
		{
			// The key name is matched without regard to case. The key is held for exactly one
			// frame and released before the frame run after the command.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
			Input.PressKey(key);
			EngineLoop.Frame(FrameTime);
			Input.ReleaseKey(key);
			break;
		}
		case "wait":
			// The 1e-4 tolerance keeps accumulated float error from adding an extra frame: "wait
			// 1" runs 30 frames, not 31. Wait returns at once, so it skips the frame the other
			// commands run afterwards.
			for (float t = 0; t < F(a[1]) - 1e-4f; t += FrameTime) EngineLoop.Frame(FrameTime);
			return;
		case "enter":
		case "exit":
		case "collide":
			// Only the second object's own collider takes part. Every collider that Colliders
			// returns for the first object meets it in turn.
			Collider other = Find(a[2]).GetComponent<Collider>();
			foreach (Collider c in Colliders(Find(a[1])))
			{
				if (a[0] == "collide") Contacts.Collide(c, other);
				else Contacts.Trigger(c, other, a[0] == "enter");
			}
			break;
		case "pose":
		{
			Transform t = Find(a[1]).transform;
			t.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
			// A rotation is applied only when all three angles are given. With one or two angles,
			// only the position changes.
			if (a.Length > 7) t.rotation = Quaternion.Euler(F(a[5]), F(a[6]), F(a[7]));
			break;
		}
		case "velocity":
			Find(a[1]).GetComponent<Rigidbody>().velocity = new Vector3(F(a[2]), F(a[3]), F(a[4]));
			break;
		case "background":
			EngineLoop.Broadcast("OnApplicationPause", true);
			break;
		case "show":
			Show(Find(a[1]));
			return;
		case "quit":
			EngineLoop.quitRequested = true;
			return;
		default:
			Console.WriteLine(Help);
			return;
		}
		// The scene name is taken before the frame, so a scene switch caused by the command can be
		// detected afterwards.
		string scene = Application.loadedLevelName;
		EngineLoop.Frame(FrameTime);
		// A newly loaded scene is shown for a frame before the player can touch it.
		if (scene != Application.loadedLevelName) EngineLoop.Frame(FrameTime);
	}

	/// <summary>The solid colliders of an object and its children, or its own when it has only triggers.</summary>
	static List<Collider> Colliders(GameObject g)
	{
		List<Collider> solid = new List<Collider>();
		foreach (Collider c in g.GetComponentsInChildren<Collider>())
			if (!c.isTrigger) solid.Add(c);
		// Triggers are used only when the object and its children have no solid collider at all,
		// so a contact never mixes the two kinds.
		if (solid.Count == 0) solid.AddRange(g.GetComponentsInChildren<Collider>());
		return solid;
	}

	static void Show(GameObject g)
	{
		Console.WriteLine(EngineLoop.PathOf(g) + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", at " + g.transform.position + ", turned " + g.transform.eulerAngles);
		// Inactive widgets are included and marked "(hidden)", so a popup's contents can be
		// inspected before it opens.
		foreach (UIWidget w in g.GetComponentsInChildren<UIWidget>(true))
		{
			// The type tests run in this order: label text first, then a 2D sprite's asset name,
			// then an atlas sprite's name, and anything else prints as "widget".
			string what = w is UILabel ? "\"" + ((UILabel)w).text + "\""
				: w is UI2DSprite ? "sprite " + (((UI2DSprite)w).sprite2D != null ? ((UI2DSprite)w).sprite2D.name : "none")
				: w is UISprite ? "sprite " + ((UISprite)w).spriteName : "widget";
			Console.WriteLine("  " + EngineLoop.PathOf(w.gameObject) + (w.gameObject.activeInHierarchy ? "" : " (hidden)") + ": " + what);
		}
		foreach (UIProgressBar b in g.GetComponentsInChildren<UIProgressBar>(true))
			Console.WriteLine("  " + EngineLoop.PathOf(b.gameObject) + ": bar value " + b.value.ToString("F2") + (b is UIScrollBar ? ", size " + ((UIScrollBar)b).barSize.ToString("F2") : ""));
	}
}
