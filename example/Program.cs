// The start: plays the engine's part for the menu (scene 0) and the game (scene 1); see README.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the scripts from standard input: each line is a command run over one frame or, for wait,
/// over its seconds at a fixed 0.1 s step, and one state line is printed after it. In each frame
/// the objects are rebuilt when the loaded level differs from scene, the command is applied in the
/// first frame only, and Update, OnGUI and OnRenderObject go to every object in creation order.
/// </summary>
static class Program {
	/// <summary>
	/// Every object of the current scene, in creation order; Find returns the first match in that
	/// order.
	/// </summary>
	static List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Starts at -1 so that the first frame, with level 0, differs from it and builds the menu.
	/// </summary>
	static int scene = -1;

	static GameObject Make(string name, GameObject parent = null) {
		var obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		objects.Add(obj);
		return obj;
	}

	static void Load() {
		// Destroy only marks the old objects; clearing the list also stops any further messages
		// reaching them.
		foreach (var obj in objects)
			GameObject.Destroy(obj);
		objects.Clear();
		scene = Application.loadedLevel;
		if (scene == 0) {
			var menu = Make("Menu").AddComponent<MainMenu>();
			menu.loadingText = Make("Loading");
			// SettingsButton is both a field and the second button, and all four buttons start
			// hidden.
			menu.menuStuff = new[] { Make("Play"), menu.settingsButton = Make("SettingsButton"), Make("MoreGames"), Make("RateUs") };
			foreach (var button in menu.menuStuff)
				button.SetActive(false);
			menu.settingsPanel = Make("SettingsPanel");
			var settings = Make("Settings").AddComponent<Settings>();
			settings.tiltToggle = Make("Tilt", menu.settingsPanel).AddComponent<Toggle>();
			settings.stickToggle = Make("Stick", menu.settingsPanel).AddComponent<Toggle>();
			Make("Camera").AddComponent<ScreenSize>();
			var sprite = Make("Sprite");
			sprite.AddComponent<UISprite>();
			sprite.AddComponent<BoxCollider>();
			sprite.AddComponent<BoxColliderSizer>();
		} else {
			Make("Game").AddComponent<Game>();
			Make("StartHint").AddComponent<HideStart>();
			var joystick = Make("Joystick");
			// Added before anything reads transform, so that getter returns this RectTransform.
			joystick.AddComponent<RectTransform>();
			joystick.AddComponent<JoyStickPosition>();
			Make("Settings").AddComponent<Settings>();
		}
		Send("Start");
	}

	static void Send(string message) {
		foreach (var obj in objects)
			obj.SendMessage(message);
	}

	static T Find<T>() where T : Component {
		return objects.Select(obj => obj.GetComponent<T>()).FirstOrDefault(component => component != null);
	}

	// A command's input, at its first frame.
	static void Apply(string[] words) {
		// Coordinates are parsed only when there are three or more words, so click OnStart never
		// parses its name; touch 100 100 gives x=100, y=100.
		var x = words.Length > 2 ? int.Parse(words[1]) : 0;
		var y = words.Length > 2 ? int.Parse(words[2]) : 0;
		switch (words[0]) {
			case "click":
				Send(words[1]);
				break;
			case "tilt":
			case "stick":
				var settings = Find<Settings>();
				settings.tiltToggle.isOn = words[0] == "tilt";
				settings.stickToggle.isOn = !settings.tiltToggle.isOn;
				Send(settings.tiltToggle.isOn ? "SetTiltControl" : "SetStickControl");
				break;
			case "touch":
				// DragControl goes only when no touch was down before, because the touches are
				// replaced after this check; a bare touch ends the drag and clears them.
				if (words.Length < 3)
					Send("DragEnd");
				else if (Input.touchCount == 0)
					Send("DragControl");
				Input.touches = words.Length < 3 ? new Touch[0] : new[] { new Touch { position = new Vector2(x, y) } };
				break;
			case "back":
				// Seen for this one frame, as each frame ends by clearing the key.
				Input.keyDown = KeyCode.Escape;
				break;
			case "screen":
				Screen.width = x;
				Screen.height = y;
				break;
			case "sprite":
				var sprite = Find<UISprite>();
				sprite.width = x;
				sprite.height = y;
				break;
		}
	}

	static void Main() {
		var quit = false;
		Application.quitting += () => quit = true;
		Screen.width = 1136;
		Screen.height = 640;
		Time.deltaTime = 0.1f;
		string line;
		while (!quit && (line = Console.ReadLine()) != null) {
			var words = line.Split(' ');
			// For example, wait 2.9 gives round(2.9 / 0.1) = 29 frames; any other command runs
			// one.
			var frames = words[0] == "wait" ? (int)Math.Round(float.Parse(words[1]) / Time.deltaTime) : 1;
			for (var i = 0; i < frames; i++) {
				// Checked each frame, so a level loaded in the middle of a wait is built on the
				// next frame.
				if (scene != Application.loadedLevel)
					Load();
				if (i == 0)
					Apply(words);
				Send("Update");
				Send("OnGUI");
				Send("OnRenderObject");
				Input.keyDown = KeyCode.None;
			}
			Print();
		}
	}

	static string Join(params float[] values) {
		return string.Join(",", values);
	}

	static void Print() {
		// shown lists the active objects in creation order, each followed by a comma.
		var state = "scene=" + scene + " shown=" + string.Concat(objects.Where(obj => obj.activeInHierarchy).Select(obj => obj.name + ",")) + " tilt=" + Settings.TiltUsing;
		if (scene == 0) {
			var settings = Find<Settings>();
			var size = Find<BoxCollider>().size;
			var screen = Find<ScreenSize>();
			state += " toggles=" + settings.tiltToggle.isOn + "," + settings.stickToggle.isOn + " collider=" + Join(size.x, size.y, size.z)
				+ " screen=" + Join(screen.screenSize.x, screen.screenSize.y) + " iphone5=" + Join(screen.iphone5Size.x, screen.iphone5Size.y);
		} else {
			var position = Find<JoyStickPosition>().transform.localPosition;
			state += " stick=" + Join(position.x, position.y);
		}
		Console.WriteLine(state);
	}
}
