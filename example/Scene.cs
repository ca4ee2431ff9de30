// Unity's part at load time: the objects that the game's scene holds, with the names, tags, components and field
// values that the scripts look up or bind, and blank placeholder sprites. No art, no animation data: only what the
// code reads. Prefabs are kept under an inactive holder, so they never wake; their copies do.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// An inactive holder under which every prefab is parented, so they stay asleep while the
	/// copies made from them wake. It is set first in Build, because the World helpers parent to
	/// it.
	/// </summary>
	static Transform prefabs;
	/// <summary>
	/// Set while Canvas builds the gameplay page and read later by World, which wires it to the
	/// glass collider and to the joystick's glass. Canvas must therefore run before World.
	/// </summary>
	static GameObject joystick;

	public static void Build ()
	{
		// WakeScene runs only after this scope is disposed, once every object and field below is
		// in place.
		using (Engine.Loading ()) {
			prefabs = Obj ("Prefabs", null, 0, 0, false).transform;
			GameObject manager = Obj ("Game Manager", null);
			// Starts with the first level unlocked.
			manager.AddComponent<LevelManager> ().lastUnlockedLevelNumber = 1;
			manager.AddComponent<Constant> ();
			manager.AddComponent<SaveData> ();
			manager.AddComponent<ExitApplication> ();
			// Canvas comes before World: World reads the joystick field Canvas sets and fills more
			// of the same UIController.
			UIController ui = Canvas ();
			Admob admob = Obj ("Admob", null).AddComponent<Admob> ();
			admob.bannerAdID = "banner-ad-unit";
			admob.interstitialAdID = "interstitial-ad-unit";
			World (ui);
		}
		Engine.WakeScene ();
	}

	// ---- helpers ----

	static GameObject Obj (string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject (name);
		// The parent is set before the local position, so x and y are taken relative to the
		// parent.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		// With active false the object is built inactive and does not wake with the scene.
		go.SetActive (active);
		return go;
	}

	static GameObject Sprite (string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = Obj (name, parent, x, y, active);
		go.AddComponent<SpriteRenderer> ().sprite = Blank (name);
		return go;
	}

	static BoxCollider2D Box (GameObject go, float size, bool trigger = false)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (size, size);
		box.isTrigger = trigger;
		return box;
	}

	static UnityEngine.Sprite Blank (string name)
	{
		// A 4×4 texture, named after the object, with the pivot at its centre.
		return UnityEngine.Sprite.Create (new Texture2D (4, 4) { name = name }, new Rect (0, 0, 4, 4), new Vector2 (0.5f, 0.5f));
	}

	static UnityEngine.Sprite[] Blanks (string name, int count)
	{
		var sprites = new UnityEngine.Sprite[count];
		for (int i = 0; i < count; i++)
			sprites [i] = Blank (name + " " + i);
		return sprites;
	}

	static GameObject Ui (string name, Transform parent, bool active = true)
	{
		// UI objects get a RectTransform and keep their default position.
		var go = new GameObject (name, typeof (RectTransform));
		go.transform.parent = parent;
		go.SetActive (active);
		return go;
	}

	static Image Picture (string name, Transform parent, bool active = true)
	{
		Image image = Ui (name, parent, active).AddComponent<Image> ();
		image.sprite = Blank (name);
		return image;
	}

	static Text Label (string name, Transform parent)
	{
		return Ui (name, parent).AddComponent<Text> ();
	}

	static Button Press (string name, Transform parent, UnityAction onClick)
	{
		// The button sits on a Picture, so it carries an Image, and its listener is attached here.
		Button button = Picture (name, parent).gameObject.AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	static T[] Each<T> (int count, Func<int, T> make)
	{
		var all = new T[count];
		for (int i = 0; i < count; i++)
			all [i] = make (i);
		return all;
	}

	// ---- the canvas: UIController and its pages ----

	static UIController Canvas ()
	{
		// Page names match the strings given to ActivatePageAsString and the key Host looks up in
		// dCanvas. Only MainMenu starts active.
		GameObject canvas = Ui ("Canvas", null);
		UIController ui = canvas.AddComponent<UIController> ();
		Transform menu = Ui ("MainMenu", canvas.transform).transform;
		Transform selection = Ui ("LevelSelection", canvas.transform, false).transform;
		Transform popup = Ui ("LevelStartPopup", canvas.transform, false).transform;
		Transform start = Ui ("LevelStart", canvas.transform, false).transform;
		Transform play = Ui ("MainGamePlay", canvas.transform, false).transform;
		Transform task = Ui ("LevelTask", canvas.transform, false).transform;
		Transform clear = Ui ("LevelClear", canvas.transform, false).transform;

		Press ("play", menu, () => ui.ActivatePageAsString ("LevelSelection")).gameObject.AddComponent<GellyEffect> ();
		// Index 0 is the "sound on" sprite and index 1 "sound off"; the sound button starts
		// showing index 0.
		ui.soundButton = new [] { Blank ("sound on"), Blank ("sound off") };
		ui.soundObj = Press ("sound", menu, ui.SoundButtonClicked).GetComponent<Image> ();
		ui.soundObj.sprite = ui.soundButton [0];
		Press ("more", menu, ui.MoreAppButtonClicked);
		ui.moreAppURL = "https://example.com/more-apps";
		Picture ("face", menu).gameObject.AddComponent<FaceAnimation> ().frontViewSprite = Blanks ("face", 2);
		Cloud cloud = Picture ("cloud", menu).gameObject.AddComponent<Cloud> ();
		cloud.startPos = new Vector3 (-300, 700, 0);
		cloud.nextPosition = new Vector3 (300, 700, 0);

		Press ("menu", selection, () => ui.ActivatePageAsString ("MainMenu"));
		GameObject scroll = Ui ("Scroll View", selection);
		scroll.AddComponent<ScrollRect> ();
		scroll.AddComponent<LevelSelectionPage> ();
		ui.House = Ui ("Houses", scroll.transform);
		ui.levelButton = Ui ("Level Buttons", scroll.transform);
		// Twelve levels. A house with a lock cover child goes under Houses, and a level button
		// goes under Level Buttons.
		for (int i = 0; i < 12; i++) {
			Picture ("lock cover", Picture ("house " + (i + 1), ui.House.transform).transform);
			// A fresh copy each pass, so each button's closure keeps its own level number, from 1
			// to 12.
			int level = i + 1;
			// Each level button's children, in order, are current, frame, number (holding the
			// label) and lock.
			Transform button = Press ("level " + level, ui.levelButton.transform, () => {
				LevelManager.instance.ChangeLevel (level);
				ui.ActivatePageAsString ("LevelStartPopup");
			}).transform;
			Picture ("current", button);
			Picture ("frame", button);
			Label ("label", Ui ("number", button).transform);
			Picture ("lock", button);
		}

		ui.levelNumber = Label ("level number", popup);
		ui.info = Label ("info", popup);
		ui.characterLevelStartPopUp = Picture ("character", popup).gameObject;
		ui.fullCharacterForPopUp = Blanks ("full character", 12);
		ui.taskElementForLevelStartPopUp = Ui ("task icons", popup);
		// One layout for each possible task count from 1 to 4, named "1 tasks" to "4 tasks", each
		// with that many slots holding an icon.
		for (int count = 1; count <= 4; count++) {
			Transform layout = Ui (count + " tasks", ui.taskElementForLevelStartPopUp.transform).transform;
			Ui ("title", layout);
			for (int i = 0; i < count; i++)
				Picture ("icon", Picture ("slot " + i, layout).transform);
		}
		// The popup script's fields point at the same objects the UIController holds.
		LevelStartPopUp popupScript = popup.gameObject.AddComponent<LevelStartPopUp> ();
		popupScript.levelNumber = ui.levelNumber.gameObject;
		popupScript.info = ui.info.gameObject;
		popupScript.character = ui.characterLevelStartPopUp;
		popupScript.taskElement = ui.taskElementForLevelStartPopUp;
		// Twelve sprites each, one per level.
		popupScript.levelNumbers = Blanks ("level number", 12);
		popupScript.infos = Blanks ("info", 12);
		// StartButtonClicked runs before the page switch to LevelStart.
		Press ("start", popup, () => {
			ui.StartButtonClicked ();
			ui.ActivatePageAsString ("LevelStart");
		});
		Press ("levels", popup, () => ui.ActivatePageAsString ("LevelSelection"));

		ui.taskElementForLevelStart = Ui ("task buttons", start);
		for (int count = 1; count <= 4; count++) {
			Transform layout = Ui (count + " tasks", ui.taskElementForLevelStart.transform).transform;
			for (int i = 0; i < count; i++) {
				// Copied per pass, so each task button reports its own index to TaskButtonClicked.
				int index = i;
				Press ("task " + i, layout, () => {
					ui.TaskButtonClicked (index);
					ui.ActivatePageAsString ("MainGamePlay");
				}).gameObject.AddComponent<Animation> ();
			}
		}

		// The play page's children, in order: Play Panel, Slider Panel, Joystick (index 2, which
		// Host relies on), Info Panel and Hand Animation.
		Transform hud = Ui ("Play Panel", play).transform;
		Transform sliderPanel = Ui ("Slider Panel", play, false).transform;
		// Starts inactive. Host's joy command checks activeInHierarchy and only prints a message
		// until it is shown.
		joystick = Picture ("Joystick", play, false).gameObject;
		Ui ("Info Panel", play);
		Ui ("Hand Animation", play, false).AddComponent<Animation> ();
		ui.healthBar = Ui ("health bar", hud).AddComponent<Scrollbar> ();
		ui.skipButton = Press ("skip", hud, ui.SkipButtonClicked).gameObject;
		ui.SkipPanel = Ui ("Skip Panel", hud, false);
		Press ("yes", ui.SkipPanel.transform, ui.SkipYesButtonClicked);
		Press ("no", ui.SkipPanel.transform, ui.SkipNoButtonClicked);
		ui.sliderHolder = Ui ("slider holder", sliderPanel);
		((RectTransform)ui.sliderHolder.transform).anchoredPosition = new Vector2 (-300, 0);
		Press ("slider", ui.sliderHolder.transform, ui.Slider);
		((RectTransform)joystick.transform).sizeDelta = new Vector2 (200, 200);
		// Local position, relative to the play page.
		joystick.transform.localPosition = new Vector3 (0, -700, 0);
		Picture ("knob", joystick.transform);
		joystick.AddComponent<VirtualJoystick> ();

		ui.characterLevelTask = Picture ("character", task).gameObject;
		ui.taskElementForLevelTask = Ui ("task list", task);
		for (int count = 1; count <= 4; count++) {
			Transform layout = Ui (count + " tasks", ui.taskElementForLevelTask.transform).transform;
			// Each task row holds an icon and a tick, the images Host's show reports.
			for (int i = 0; i < count; i++) {
				Transform row = Picture ("task " + i, layout).transform;
				Picture ("icon", row);
				Picture ("tick", row);
			}
		}
		Press ("next", task, ui.NextTaskButtonClicked);
		Press ("replay-task", task, () => {
			ui.ReplayTaskButtonClicked ();
			ui.ActivatePageAsString ("MainGamePlay");
		});

		ui.characterLevelClear = Picture ("character", clear).gameObject;
		Picture ("light", clear).gameObject.AddComponent<Scale> ();
		Press ("replay-level", clear, ui.ReplayLevelButtonClicked);
		Press ("levels", clear, () => ui.ActivatePageAsString ("LevelSelection"));
		return ui;
	}

	// ---- the world: camera, tools, pet, backgrounds, effects and prefabs ----

	static void World (UIController ui)
	{
		GameObject camera = Obj ("Main Camera", null);
		// The MainCamera tag is what Camera.main finds, and Host converts every finger position
		// through it.
		camera.tag = "MainCamera";
		// Ten units back on z, so the sprites at z 0 lie in front of it.
		camera.transform.localPosition = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		// A child of the camera, so it moves with the view. It starts inactive.
		GameObject glass = Sprite ("magnifying glass", camera.transform, 0, 0, false);
		GlassCollision skin = Obj ("skin texture", glass.transform).AddComponent<GlassCollision> ();
		Box (skin.gameObject, 0.6f, true);
		// Uses the joystick Canvas created, which is why Canvas runs first.
		skin.joyStick = joystick;

		// Named so Host's show can find it by name. It starts playing at build time.
		AudioSource music = Obj ("Audio for background", null).AddComponent<AudioSource> ();
		music.Play ();
		Obj ("Audio Source", null).AddComponent<AudioSource> ();
		// The jingle object starts inactive, with its AudioSource handed to the UIController.
		GameObject jingle = Obj ("jingle", null, 0, 0, false);
		ui.jingleSound = jingle.AddComponent<AudioSource> ();
		jingle.AddComponent<SoundManager> ();

		ui.characterParent = Obj ("Character Parent", null);
		ui.hand = Sprite ("hint hand", null, 0, 0, false);
		ui.hand.AddComponent<LerpHand> ();
		ui.blinkObject = Sprite ("blink", null, 0, 0, false);
		ui.blinkObject.AddComponent<Blink> ();
		ui.blinkObject.AddComponent<CircleCollider2D> ().radius = 0.4f;
		ui.mouth = Obj ("mouth", null, 0, 0, false);
		ui.mouth.AddComponent<EatFood> ();
		Box (ui.mouth, 0.6f, true);
		ui.waterDrop = Obj ("water drops", null).transform;
		// Four drops at x = -1.2 + 0.8i, which is -1.2, -0.4, 0.4 and 1.2, with y alternating
		// between -0.6 and -0.2. Each has a clear colour and a trigger collider.
		for (int i = 0; i < 4; i++) {
			GameObject drop = Sprite ("drop " + i, ui.waterDrop, -1.2f + 0.8f * i, -0.6f + 0.4f * (i % 2));
			drop.GetComponent<SpriteRenderer> ().color = Color.clear;
			Box (drop, 0.4f, true);
			drop.AddComponent<WaterDrop> ();
		}
		ui.particleEffect = Sprite ("particle effect", null, 0, 0, false).AddComponent<ParticleEmitter> ();
		GameObject complete = Sprite ("complete level effect", null, 0, 0, false);
		ui.completeLevelEffect = complete.AddComponent<ParticleSystem> ();
		complete.AddComponent<ParticleEffect> ().killAfterLifetime = false;
		complete.AddComponent<CFX2_AutoRotate> ();
		ui.ballon = Sprite ("ballon", null, 0, -6, false);
		ui.ballon.AddComponent<MoveBallon> ();

		MoveTool mover = Obj ("Tool Controller", null).AddComponent<MoveTool> ();
		mover.blinkScope = ui.blinkObject;
		mover.hairBrush = Blanks ("hair brush", 2);
		mover.forcep = Blanks ("forcep", 2);
		mover.nailCutterSprite = Blanks ("nail cutter", 2);
		mover.liceParticleEffect = Sprite ("lice particle effect", null, 0, 0, false).AddComponent<ParticleEmitter> ();
		// The tray sits at (2, 3) and starts inactive. It has a catch trigger and three slots at x
		// -0.3, 0 and 0.3.
		mover.tray = Obj ("tray", null, 2, 3, false);
		mover.tray.AddComponent<Animation> ();
		Box (Obj ("catch", mover.tray.transform).AddComponent<DetectCollision> ().gameObject, 1f, true);
		Transform slots = Obj ("slots", mover.tray.transform).transform;
		for (int i = 0; i < 3; i++)
			Sprite ("slot " + i, slots, -0.3f + 0.3f * i, 0, false);

		ui.defaultTexture = Obj ("Default Texture", null, 0, 0, false);
		ui.defaultTexture.AddComponent<DefaultTexture> ();
		ui.gameController = Obj ("gameController", null, 0, 0, false);
		DrawingController drawing = ui.gameController.AddComponent<DrawingController> ();
		// No tool is selected at the start.
		drawing.currentSelectedTool = DrawingController.Tool.None;
		// Built under the inactive prefab holder, so only copies of it wake.
		drawing.hairFall = Sprite ("hair", prefabs);
		drawing.hairFall.AddComponent<HairFall> ();
		// Twelve entries per list, one per level, all with the same values.
		drawing.bodyPosition = new List<Vector3> (Each (12, i => new Vector3 (0, -1, 0)));
		drawing.headPosition = new List<Vector3> (Each (12, i => new Vector3 (1.4f, 0.6f, 0)));
		drawing.tailPosition = new List<Vector3> (Each (12, i => new Vector3 (-1.4f, -0.2f, 0)));
		drawing.fullCharacterPosition = new List<Vector2> (Each (12, i => new Vector2 (0, 0.5f)));
		drawing.pivotPointForTail = new List<Vector2> (Each (12, i => new Vector2 (0.9f, 0.5f)));
		drawing.Tools = Tools ();

		// Character 1 to Character 12, all under the prefab holder.
		ui.characterPrefab = Each (12, i => Character (i + 1));
		ui.handForNailCut = Each (12, i => NailHand (i + 1));
		ui.dryerAnimationPrefab = Each (12, i => DryerSpots (i + 1));
		ui.virus = Each (5, i => Virus (i));
		ui.foodScreen = FoodScreen ();
		ui.BG = Backgrounds ();
		// BG[6]'s child 1 is the "xray glass", since child 0 is the target. This line needs
		// Backgrounds to have run.
		joystick.GetComponent<VirtualJoystick> ().glass = ui.BG [6].transform.GetChild (1).gameObject;
		// Both tool sets index into BG[7], BG[8] and BG[9], so they are built after the
		// backgrounds.
		ui.xRayTool = XrayTools (ui);
		ui.surgeryTool = SurgeryTools (ui);
	}

	static GameObject Tools ()
	{
		GameObject tools = Obj ("Tools", null);
		// The child order fixes the indices used below: 0 soap, 1 hand shower, 2 dryer, 3 hair
		// brush, 4 tooth brush, 5 nail cutter, 6 anti virus bottle, 7 microscope, 8 dropper, 9
		// forcep, 10 laser, 11 xray.
		string[] names = { "soap", "hand shower", "dryer", "hair brush", "tooth brush", "nail cutter", "anti virus bottle",
			"microscope", "dropper", "forcep", "laser", "xray" };
		foreach (string name in names) {
			GameObject tool = Sprite (name, tools.transform, 2.2f, -4.2f, false);
			tool.tag = "tool";
			tool.AddComponent<SetPosition> ();
			// Only the anti virus bottle gets a trigger collider.
			Box (tool, 0.8f, name == "anti virus bottle");
		}
		Transform t = tools.transform;
		// The hand shower's child starts inactive, with a 0.6 collider and its own AudioSource.
		Box (Obj ("shower Child", t.GetChild (1), 0, 0, false), 0.6f).gameObject.AddComponent<AudioSource> ();
		t.GetChild (2).gameObject.AddComponent<AudioSource> ();
		Box (Obj ("dryer Child", t.GetChild (2)), 0.5f);
		t.GetChild (3).gameObject.AddComponent<AudioSource> ();
		Box (Obj ("Hair brush child", t.GetChild (3)), 0.5f);
		t.GetChild (4).gameObject.AddComponent<AudioSource> ();
		t.GetChild (5).gameObject.AddComponent<Animator> ();
		t.GetChild (5).gameObject.AddComponent<AudioSource> ();
		Box (Obj ("blade", t.GetChild (5)), 0.3f).gameObject.AddComponent<DetectCollision> ();
		// The anti virus bottle's collider grows from 0.8 to 1.2.
		t.GetChild (6).GetComponent<BoxCollider2D> ().size = new Vector2 (1.2f, 1.2f);
		t.GetChild (6).gameObject.AddComponent<DetectCollision> ();
		t.GetChild (8).gameObject.AddComponent<Animator> ();
		Box (Obj ("forcep child", t.GetChild (9)), 0.3f);
		Sprite ("laser light", t.GetChild (10), 0, 0.5f);
		return tools;
	}

	static GameObject Character (int level)
	{
		GameObject character = Obj ("Character " + level, prefabs);
		Sprite ("body", character.transform);
		// The children's order is body, head, tail.
		Sprite ("head", character.transform, 0.8f, 0.6f).AddComponent<HeadAnimation> ().frontViewSprite = Blanks ("head", 2);
		Sprite ("tail", character.transform, -0.8f, 0).AddComponent<TailAnimation> ().frontViewSprite = Blanks ("tail", 2);
		return character;
	}

	static GameObject NailHand (int level)
	{
		GameObject hand = Sprite ("Nail Hand " + level, prefabs);
		for (int i = 0; i < 4; i++) {
			// Four nails at x -0.9, -0.3, 0.3 and 0.9. Each NailFall starts disabled.
			GameObject nail = Sprite ("nail " + i, hand.transform, -0.9f + 0.6f * i, 0.8f);
			Box (nail, 0.3f);
			nail.AddComponent<NailFall> ().enabled = false;
		}
		return hand;
	}

	static GameObject DryerSpots (int level)
	{
		GameObject spots = Obj ("Dryer Spots " + level, prefabs);
		spots.tag = "dryer";
		for (int i = 0; i < 14; i++) {
			// Fourteen spots in two rows of seven. The column i%7 gives x from -1.8 to 1.8 in
			// steps of 0.6, and the row i/7 gives y -1.2 or 0. So spot 8 sits at (-1.2, 0).
			GameObject spot = Sprite ("spot " + i, spots.transform, -1.8f + 0.6f * (i % 7), -1.2f + 1.2f * (i / 7));
			Box (spot, 0.4f, true);
			spot.AddComponent<DryerAnimation> ().dryerSprite = Blanks ("dry", 2);
		}
		return spots;
	}

	static GameObject Virus (int index)
	{
		GameObject virus = Sprite ("virus", prefabs);
		Box (virus, 0.5f);
		VirusMovement movement = virus.AddComponent<VirusMovement> ();
		movement.moveSprite = Blanks ("virus", 2);
		movement.dieSprite = Blank ("dead virus");
		Sprite ("die effect", virus.transform, 0, 0, false).AddComponent<ParticleEmitter> ();
		return virus;
	}

	static GameObject FoodScreen ()
	{
		GameObject screen = Obj ("FoodScreen", prefabs);
		screen.AddComponent<SelectionController> ();
		for (int i = 0; i < 5; i++) {
			// Five plates at x -2.4 to 2.4, each telling its PlayEatingAnimation its own index.
			GameObject plate = Sprite ("plate " + i, screen.transform, -2.4f + 1.2f * i, -3.6f);
			plate.AddComponent<PlayEatingAnimation> ().index = i;
			GameObject food = Sprite ("food " + i, plate.transform, 0, 0.3f);
			food.tag = "food";
			Box (food, 0.6f);
		}
		return screen;
	}

	static GameObject[] Backgrounds ()
	{
		// Ten backgrounds, all inactive and unparented.
		GameObject[] bg = Each (10, i => Sprite ("background " + i, null, 0, 0, false));
		bg [2].AddComponent<InjectionVirus> ();
		// Backgrounds 3 to 5 each get a target as child 0. Background 5 then gets three fur
		// sprites, and each of the three gets three germs.
		for (int level = 3; level <= 5; level++) {
			Box (Obj ("target", bg [level].transform, -0.22f, -1.36f), 0.6f);
			if (level == 5)
				for (int i = 1; i <= 3; i++)
					Sprite ("fur " + i, bg [level].transform, -1 + i * 0.5f, 2);
			for (int i = 0; i < 3; i++) {
				// Germs sit at x -1.2, 0 and 1.2, with y 1.4, 0.8 and 1.4. On background 5 they
				// are named lice.
				GameObject germ = Sprite (level == 5 ? "lice " + i : "germ " + i, bg [level].transform, -1.2f + 1.2f * i, 1.4f - 0.6f * (i % 2));
				Box (germ, 0.5f, true);
				germ.AddComponent<GermAnimation> ().moveSprite = Blanks ("germ", 2);
				if (level == 5) {
					germ.AddComponent<Lice> ();
					// Lice go on layer 10; the other germs stay on the default layer.
					germ.layer = 10;
				} else
					germ.AddComponent<Germ> ();
				// Only background 4's germs get an inactive glow child.
				if (level == 4)
					Sprite ("glow", germ.transform, 0, 0, false);
			}
		}
		// Renamed after its children are built; only this object's name changes.
		bg [5].name = "level 10";
		bg [5].AddComponent<SetPosition> ();

		// BG[6]'s children are the target (0) and the xray glass (1).
		Box (Obj ("target", bg [6].transform, 0.6f, -3.6f), 0.8f);
		Box (Sprite ("xray glass", bg [6].transform), 0.8f);

		// BG[7]'s child order is relied on by XrayTools: 0 wound mark, 1 stitches, 2 spirit, 3
		// plus, 4 x, 5 minus, 6 excellent image, 7 excellent text, 8 stars, 9 wound mark straight,
		// 10 bandage mark, 11 bandage strips.
		Transform xray = bg [7].transform;
		Box (Sprite ("wound mark", xray), 0.8f, true).gameObject.AddComponent<DetectCollision> ();
		// The wound mark starts at a fifth of its height.
		xray.GetChild (0).localScale = new Vector3 (1, 0.2f, 1);
		GameObject stitches = Obj ("stitches", xray);
		GameObject spirit = Sprite ("spirit", xray);
		Sprite ("plus sign", xray);
		Sprite ("x sign", xray);
		Sprite ("minus sign", xray);
		GameObject excellent = Obj ("excellent image", xray);
		Sprite ("excellent text", xray);
		GameObject stars = Obj ("stars", xray);
		Sprite ("wound mark straight", xray);
		// The bandage mark starts with zero height.
		Sprite ("bandage mark", xray).transform.localScale = new Vector3 (1, 0, 1);
		GameObject strips = Obj ("bandage strips", xray);
		for (int i = 0; i < 4; i++) {
			// Stitch renderers start hidden, as does the spirit's renderer below.
			Sprite ("stitch " + i, stitches.transform).GetComponent<SpriteRenderer> ().enabled = false;
			Sprite ("part " + i, excellent.transform);
			Sprite ("star " + i, stars.transform);
			// Strips start with zero width, stacked at y -0.3, -0.1, 0.1 and 0.3.
			Sprite ("strip " + i, strips.transform, 0, -0.3f + 0.2f * i).transform.localScale = new Vector3 (0, 1, 1);
		}
		spirit.GetComponent<SpriteRenderer> ().enabled = false;

		// BG[8]'s children are bone (0), star panel (1) and lotion (2); Medicine's lotionMark uses
		// child 2.
		Box (Obj ("bone", bg [8].transform), 0.8f, true).gameObject.AddComponent<DetectCollision> ();
		Sprite ("star panel", bg [8].transform);
		Sprite ("lotion", bg [8].transform, 0, 1.5f).transform.localScale = new Vector3 (1, 0.2f, 1);

		string[] stages = { "dirt", "tumar", "cut-mark", "virus" };
		// Stage objects are BG[9]'s children 0 to 3 in this order. Dirt, tumar and cut-mark get
		// two marks each; virus gets three.
		for (int s = 0; s < 4; s++) {
			Transform stage = Obj (stages [s] + " stage", bg [9].transform).transform;
			for (int i = 0; i < (s == 3 ? 3 : 2); i++) {
				// Mark 0 sits at x -1 and every later mark at x 1, so the third virus sits at x 1
				// as well. Dirt sits at y 1.5, the virus marks at y 0, 0.5 and 1, and the rest at
				// y 0.
				GameObject mark = Sprite (stages [s] + " " + i, stage, i == 0 ? -1 : 1, s == 0 ? 1.5f : s == 3 ? 0.5f * i : 0);
				Box (mark, s == 3 ? 0.4f : 0.3f);
				// Tumar and cut-mark marks fade out. Cut-mark marks also carry an inactive
				// ointment child.
				if (s == 1 || s == 2)
					mark.AddComponent<FadeOut> ();
				if (s == 2)
					Sprite ("ointment", mark.transform, 0, 0, false);
				if (s == 3) {
					SurgeryVirusMovement virus = mark.AddComponent<SurgeryVirusMovement> ();
					virus.moveSprite = Blanks ("virus", 2);
					virus.dieSprite = Blank ("dead virus");
					Sprite ("die effect", mark.transform, 0, 0, false);
				}
			}
		}
		// Pairs each tumar mark's FadeOut with the cut-mark of the same index. It runs after all
		// stages exist.
		for (int i = 0; i < 2; i++)
			bg [9].transform.GetChild (1).GetChild (i).GetComponent<FadeOut> ().cutMark = bg [9].transform.GetChild (2).GetChild (i).gameObject;
		return bg;
	}

	static GameObject XrayTools (UIController ui)
	{
		GameObject root = Obj ("xray tools", null, 0, 0, false);
		root.AddComponent<Animation> ();
		Transform xray = ui.BG [7].transform;
		// The nine tools are the root's children in this order; the indices below depend on it.
		string[] names = { "cotton", "knife", "forcep_1", "forcep_2", "medicine holder", "metal plate", "needle", "bandage", "bandage 2" };
		foreach (string name in names) {
			GameObject tool = Sprite (name, root.transform, 1.5f, -3f);
			tool.tag = "xray tool";
			tool.AddComponent<SetPosition> ();
			Box (tool, 0.6f);
		}
		Cotton cotton = root.transform.GetChild (0).gameObject.AddComponent<Cotton> ();
		// The spirit is BG[7]'s child 2 and the wound mark its child 0.
		cotton.spirit = xray.GetChild (2).gameObject;
		cotton.spiritSprite = Blanks ("spirit", 3);
		Knife knife = root.transform.GetChild (1).gameObject.AddComponent<Knife> ();
		knife.woundMark = xray.GetChild (0).gameObject;
		knife.scaleValue = 1;
		root.transform.GetChild (2).gameObject.AddComponent<Animation> ();
		root.transform.GetChild (3).gameObject.AddComponent<Animation> ();
		root.transform.GetChild (4).gameObject.AddComponent<Medicine> ().lotionMark = ui.BG [8].transform.GetChild (2).gameObject;
		Sprite ("medicine", root.transform.GetChild (4)).AddComponent<Animation> ();
		root.transform.GetChild (5).gameObject.AddComponent<Animation> ();
		Stitch stitch = root.transform.GetChild (6).gameObject.AddComponent<Stitch> ();
		stitch.stitch = xray.GetChild (1).gameObject;
		stitch.spirit = xray.GetChild (2).gameObject;
		// The stitch tool gets the stitches (child 1), the spirit (2) and the straight wound mark
		// (9).
		stitch.woundMarkStraight = xray.GetChild (9).gameObject;
		// Tools 7 and 8, bandage and bandage 2, reuse Knife, pointed at BG[7]'s children 10 and
		// 11: the bandage mark and the bandage strips.
		for (int i = 7; i <= 8; i++) {
			Knife bandage = root.transform.GetChild (i).gameObject.AddComponent<Knife> ();
			bandage.woundMark = xray.GetChild (i + 3).gameObject;
			bandage.scaleValue = 1;
		}
		XrayTool tools = root.AddComponent<XrayTool> ();
		tools.XrayBg = ui.BG [7];
		tools.needle = Blanks ("needle", 2);
		return root;
	}

	static GameObject SurgeryTools (UIController ui)
	{
		GameObject root = Obj ("surgery tools", null, 0, 0, false);
		// Each pair is a tool name and the name of its trigger child.
		string[,] names = { { "injection syringe", "injection" }, { "Laser light", "ray" }, { "ointment tube", "ointment cream" }, { "surgery dropper", "dropper-liquid" } };
		for (int i = 0; i < 4; i++) {
			GameObject tool = Sprite (names [i, 0], root.transform, -2.2f + 1.4f * i, -4f);
			tool.tag = "surgery tool";
			tool.AddComponent<SetPosition> ();
			tool.AddComponent<ScalingEffect> ();
			Box (tool, 0.6f);
			// Every trigger child starts active except the Laser light's ray, where i is 1.
			Box (Obj (names [i, 1], tool.transform, 0, 0, i != 1), 0.4f, true).gameObject.AddComponent<DetectCollision> ();
		}
		SurgeryTool surgery = root.AddComponent<SurgeryTool> ();
		surgery.BG = ui.BG [9].transform;
		surgery.Arrow = Obj ("arrows", null, 0, 0, false).transform;
		for (int i = 0; i < 2; i++)
			Sprite ("arrow " + i, surgery.Arrow).AddComponent<Arrow> ();
		// Three positions for each arrow.
		surgery.posForArrow1 = new List<Vector3> { new Vector3 (-1, 2.2f, 0), new Vector3 (-1, 0.7f, 0), new Vector3 (-1, 0.7f, 0) };
		surgery.posForArrow2 = new List<Vector3> { new Vector3 (1, 2.2f, 0), new Vector3 (1, 0.7f, 0), new Vector3 (1, 0.7f, 0) };
		surgery.particleEffect = Sprite ("surgery particle effect", null, 0, 0, false);
		return root;
	}
}
