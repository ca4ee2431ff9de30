// Unity's part at run time: the player's finger, the UI's EventSystem and the frames. Each command runs the frames
// that it takes; a button's onClick and the joystick's pointer events are handed on inside a frame, as Unity does.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// World position of the simulated finger. "down" sets it and Move starts from it, so a "move"
	/// before any "down" starts at the origin.
	/// </summary>
	Vector2 finger;
	/// <summary>
	/// True between the first non-"up" joy command and the next "joy up". It decides whether a joy
	/// command sends a pointer-down or a drag.
	/// </summary>
	bool joystickHeld;

	/// <summary>
	/// Program's read loop and the "wait" command both stop as soon as this turns true.
	/// </summary>
	public bool Quit { get { return Engine.QuitRequested; } }

	// A fresh scene, woken, after its first frame: the main menu.
	public static Host Start (string prefsFile = null)
	{
		// Clears the engine before building, so each Start gives a fresh scene.
		Engine.Reset ();
		// Set before Scene.Build, whose WakeScene wakes the scripts, so the file is in place
		// before any script of the new scene runs.
		if (prefsFile != null)
			Engine.PrefsFile = prefsFile;
		Scene.Build ();
		// One frame, so the host starts on the main menu as it stands after its first update.
		Engine.Frame ();
		return new Host ();
	}

	public void Run (string line)
	{
		int hash = line.IndexOf ('#');
		// Drops everything from '#' on, then trims, so "tap play  # go" runs as "tap play" and a
		// comment-only line does nothing.
		string command = (hash >= 0 ? line.Substring (0, hash) : line).Trim ();
		if (command.Length == 0)
			return;
		Engine.Print ("> " + command);
		// RemoveEmptyEntries keeps runs of spaces from making empty words, so word[0] is always
		// the command.
		string[] word = command.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (word [0]) {
		case "tap":
			// Rejoins the remaining words, so a name with spaces such as "level 3" reaches Tap
			// whole.
			Tap (string.Join (" ", word, 1, word.Length - 1));
			break;
		case "down":
			finger = Point (word);
			Engine.PointerDown (Screen (finger));
			Engine.Frame ();
			break;
		case "move":
			Move (Point (word));
			break;
		case "up":
			Engine.PointerUp ();
			Engine.Frame ();
			break;
		case "joy":
			Joystick (word);
			break;
		case "key":
			// Always sends Escape, whatever follows "key".
			Engine.KeyDown (KeyCode.Escape);
			Engine.Frame ();
			break;
		case "wait":
			// Seconds become frames at 60 a second, so "wait 0.5" runs 30 frames. Zero or negative
			// runs none, and the loop stops early once quit is requested.
			for (int i = (int)Math.Round (Number (word [1]) * 60); i > 0 && !Quit; i--)
				Engine.Frame ();
			break;
		case "show":
			Show ();
			break;
		default:
			Engine.Print ("unknown command: " + command);
			break;
		}
	}

	/// <summary>
	/// The invariant culture reads "0.5" with a dot on any machine. Bad input throws.
	/// </summary>
	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }
	static Vector2 Point (string[] word) { return new Vector2 (Number (word [1]), Number (word [2])); }
	/// <summary>
	/// Pointer events take screen coordinates, so world points go through Camera.main, the camera
	/// Scene tags MainCamera.
	/// </summary>
	static Vector3 Screen (Vector2 world) { return Camera.main.WorldToScreenPoint (world); }

	// The finger slides there, a tenth of a unit a frame.
	void Move (Vector2 target)
	{
		Vector2 from = finger;
		// Distance over 0.1, rounded up, with at least one step. From (0,0) to (0,0.25) that is
		// 2.5, so 3 frames, at a third, two thirds and the target. A zero-length move still sends
		// one move in one frame.
		int steps = Math.Max (1, (int)Math.Ceiling ((target - from).magnitude / 0.1f));
		for (int i = 1; i <= steps; i++) {
			finger = Vector2.Lerp (from, target, (float)i / steps);
			Engine.PointerMove (Screen (finger));
			Engine.Frame ();
		}
	}

	static GameObject Page ()
	{
		// An empty page name means no page is visible; otherwise the page object is looked up in
		// dCanvas by that name.
		string page = UIController.instance.GetCurrentVisiblePage ();
		return page.Length == 0 ? null : UIController.instance.dCanvas [page];
	}

	/// <summary>
	/// Walks depth-first, parent before children, and skips a whole subtree as soon as an object is
	/// inactive in the hierarchy.
	/// </summary>
	static List<T> Shown<T> (Transform under) where T : Component
	{
		var found = new List<T> ();
		if (under.gameObject.activeInHierarchy) {
			T c = under.GetComponent<T> ();
			if (c != null)
				found.Add (c);
			foreach (Transform child in under)
				found.AddRange (Shown<T> (child));
		}
		return found;
	}

	void Tap (string name)
	{
		// Takes the first match in that depth-first order, so with duplicate names the earliest
		// button wins.
		Button button = Page () == null ? null : Shown<Button> (Page ().transform).Find (b => b.name == name);
		if (button == null)
			Engine.Print ("no button '" + name + "' on the shown page");
		else if (!button.interactable)
			Engine.Print ("the button '" + name + "' can't be pressed");
		// A frame runs even when nothing is pressed. onClick is invoked inside the frame, as a
		// real click would be.
		Engine.Frame (button != null && button.interactable ? new Action (button.onClick.Invoke) : null);
	}

	void Joystick (string[] word)
	{
		// The joystick is the third child of the MainGamePlay page, as Scene builds it: Play
		// Panel, Slider Panel, then Joystick.
		GameObject joystick = UIController.instance.dCanvas ["MainGamePlay"].transform.GetChild (2).gameObject;
		if (!joystick.activeInHierarchy) {
			Engine.Print ("the joystick is not shown");
			// Still runs a frame, so every command advances time.
			Engine.Frame ();
			return;
		}
		var rect = (RectTransform)joystick.transform;
		var pointer = new PointerEventData { position = (Vector2)rect.position };
		Action events;
		if (word [1] == "up") {
			joystickHeld = false;
			events = () => joystick.GetComponent<IPointerUpHandler> ().OnPointerUp (pointer);
		} else {
			// The x and y arguments scale half the rect's size. With Scene's 200×200 rect, "joy 1
			// 0" puts the pointer 100 right of the centre.
			pointer.position += new Vector2 (Number (word [1]) * rect.sizeDelta.x / 2, Number (word [2]) * rect.sizeDelta.y / 2);
			// Read before the flag is set, so only the first press after an "up" sends a
			// pointer-down.
			bool first = !joystickHeld;
			joystickHeld = true;
			events = () => {
				if (first)
					joystick.GetComponent<IPointerDownHandler> ().OnPointerDown (pointer);
				else
					joystick.GetComponent<IDragHandler> ().OnDrag (pointer);
			};
		}
		Engine.Frame (events);
	}

	void Show ()
	{
		UIController ui = UIController.instance;
		DrawingController drawing = ui.gameController.GetComponent<DrawingController> ();
		LevelManager levels = LevelManager.instance;
		Engine.Print (string.Format ("page {0} | level {1} | task {2}: {3} | tool {4} | health bar {5:F2}", ui.GetCurrentVisiblePage (),
			levels.currentLevelNumber, ui.currentTaskIndex, ui.currentTaskType, drawing.currentSelectedTool, ui.healthBar.size));
		Engine.Print (string.Format ("counters: food {0}, nail cut {1}, virus {2}, dryer {3}, lice {4} | unlocked level {5} | completed runs {6}",
			drawing.counterForFood, drawing.counterForNailCut, drawing.counterForVirus, drawing.counterForDryer, drawing.counterForLice,
			levels.lastUnlockedLevelNumber, levels.noOfTimeGameCompleted));
		// Found by the names Scene gives the two audio objects.
		AudioSource music = GameObject.Find ("Audio for background").GetComponent<AudioSource> ();
		AudioSource effects = GameObject.Find ("Audio Source").GetComponent<AudioSource> ();
		Engine.Print (string.Format ("sound button '{0}' | music {1} | effects {2}", ui.soundObj.sprite.name,
			music.isPlaying ? "playing" : "stopped", effects.enabled ? "on" : "off"));
		var shown = new List<string> ();
		// Backgrounds count only if active themselves. Every child of the character parent is
		// listed, and the game controller's children only while it is active.
		foreach (GameObject bg in ui.BG)
			if (bg.activeSelf)
				shown.Add (bg.name);
		foreach (Transform t in ui.characterParent.transform)
			shown.Add (t.name);
		if (ui.gameController.activeSelf)
			foreach (Transform t in ui.gameController.transform)
				shown.Add (t.name);
		// Only tools that are active themselves, inside an active tool group, are listed.
		foreach (GameObject tools in new [] { drawing.Tools, ui.xRayTool, ui.surgeryTool })
			if (tools.activeSelf)
				foreach (Transform t in tools.transform)
					if (t.gameObject.activeSelf)
						shown.Add ("tool '" + t.name + "'");
		Engine.Print ("on screen: " + (shown.Count == 0 ? "-" : string.Join (", ", shown)));
		GameObject page = Page ();
		if (page == null)
			return;
		// Only non-empty texts, with newlines flattened to spaces so each prints on one line.
		var texts = Shown<Text> (page.transform).FindAll (t => t.text.Length > 0).ConvertAll (t => "\"" + t.text.Replace ("\n", " ") + "\"");
		Engine.Print ("texts: " + string.Join (" ", texts));
		// Only images named character, icon or tick are listed, each with its sprite's name.
		var images = Shown<Image> (page.transform).FindAll (i => i.name == "character" || i.name == "icon" || i.name == "tick")
			.ConvertAll (i => i.name + " '" + i.sprite.name + "'");
		Engine.Print ("images: " + string.Join (", ", images));
		var buttons = Shown<Button> (page.transform).ConvertAll (b => b.interactable ? b.name : b.name + " (locked)");
		Engine.Print ("buttons: " + string.Join (", ", buttons));
		foreach (ScrollRect scroll in Shown<ScrollRect> (page.transform))
			Engine.Print ("scrolled to " + scroll.normalizedPosition);
	}
}
