// The host's part: the three scenes of the build (0 menu, 1 music_editor, 2 loading), made in code
// with their prefabs and blank placeholder art, skins, clips and data, as the Unity editor would
// have saved them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene of the build in code. A new GameObject joins the scene's roots as soon as it
/// is made, so creating it is enough to place it, and Engine calls a builder only after it has
/// destroyed the roots of the scene before.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The two arrays line up by index: Program finds a scene's number through sceneNames, and
	/// Engine runs sceneBuilders at that number, so a new scene needs an entry in both, at the same
	/// place.
	/// </summary>
	public static void Register ()
	{
		Engine.sceneNames = new[] { "menu", "music_editor", "loading" };
		Engine.sceneBuilders = new Action[] { Menu, MusicEditor, Loading };
	}

	private static void Menu ()
	{
		GameObject menu = new GameObject ("menu");
		menuscript script = menu.AddComponent<menuscript> ();
		menu.AddComponent<AudioSource> ();
		script.menuSkin = new GUISkin { name = "menuSkin" };
		script.beep = new AudioClip { name = "beep" };
		// loadingText starts inactive, so Engine.SceneObjects skips it and GameObject.Find cannot
		// see it until something sets it active.
		script.loadingText = new GameObject ("loadingText") { active = false };
	}

	private static void Loading ()
	{
		new GameObject ("loading").AddComponent<loading> ();
	}

	private static void MusicEditor ()
	{
		GameObject cameraObject = new GameObject ("Main Camera") { tag = "MainCamera" };
		cameraObject.transform.position = new Vector3 (25, -15, -15);
		Camera camera = cameraObject.AddComponent<Camera> ();
		camera.orthographicSize = 20;
		cameraObject.AddComponent<musicCam> ().smooth = 5;

		// Before musicController, so that its Update plays a request of the frame before.
		GameObject piano = new GameObject ("instrument_piano");
		music_loader loader = piano.AddComponent<music_loader> ();
		piano.AddComponent<AudioSource> ();
		// Reflection fills every public SoundSet field of music_loader. Each clip is named after
		// the set and the note, so a note "c4aa" goes through findSoundSet("aa") to piano and
		// prints as "[audio] play piano c4 volume 1".
		foreach (FieldInfo field in typeof(music_loader).GetFields ().Where (f => f.FieldType == typeof(SoundSet))) {
			SoundSet set = new SoundSet { title = field.Name, description = "The " + field.Name + " sound.", icon = Blank (field.Name + " icon"), myVolume = 1 };
			foreach (FieldInfo clip in typeof(SoundSet).GetFields ().Where (f => f.FieldType == typeof(AudioClip))) {
				clip.SetValue (set, new AudioClip { name = field.Name + " " + clip.Name });
			}
			field.SetValue (loader, set);
		}

		// 4 bars of 4 notes a line, 40 units long: a block every 2 units, its keys 1 unit apart.
		GameObject controller = new GameObject ("musicController");
		musicEditor editor = controller.AddComponent<musicEditor> ();
		editor.currentCam = cameraObject;
		editor.bars_perLine = 4;
		editor.notes_perBar = 4;
		editor.backboard_length = 40;
		editor.backboard_x = 5;
		editor.backboard_y = 0;
		editor.bar_offset_Y = -4;
		editor.fadeOutTexture = Blank ("fade");
		// Every public Material field is set here, noteBlank among them, and the two Section calls
		// below read editor.noteBlank, so this loop has to run first.
		foreach (FieldInfo field in typeof(musicEditor).GetFields ().Where (f => f.FieldType == typeof(Material))) {
			field.SetValue (editor, new Material { name = field.Name });
		}
		// Prefab takes each of these out of the scene: they get no Start or Update and are only
		// templates for Instantiate.
		editor.backboard = Prefab ("backboard");
		editor.musicMeter = Prefab ("musicMeter");
		editor.noteObj = Prefab ("noteObj");
		// Parenting moves 2d_music_note under noteObj and out of the roots, so each copy of
		// noteObj carries a copy of it.
		Prefab ("2d_music_note").transform.parent = editor.noteObj.transform;
		editor.bars = Prefab ("bars");
		editor.bars.AddComponent<meterMouse> ();
		editor.bars.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 1);
		// The treble block's keys are tagged note1 and carry notelineScript; the bass block's keys
		// are tagged note2 and carry basslineScript.
		editor.noteSection = Section<notelineScript> ("noteSection", "note1", editor.noteBlank);
		editor.bassSection = Section<basslineScript> ("bassSection", "note2", editor.noteBlank);

		GameObject hudObject = new GameObject ("HUD");
		editor_HUD hud = hudObject.AddComponent<editor_HUD> ();
		hud.mainCam = camera;
		hud.ingame_skin = Skin ("ingame_skin");
		hud.ingame_tooltip = Skin ("ingame_tooltip");
		hud.instrument_skin = Skin ("instrument_skin");
		hud.tooltip_skin = Skin ("tooltip_skin");
		// Skins gives four skins, one for each of the four width slots below.
		hud.ingame_skin_IPHONE = Skins ("ingame_skin_IPHONE");
		hud.guiSkinComandiIDX = Skins ("guiSkinComandi");
		hud.guiSkinStrumentiIDX = Skins ("guiSkinStrumenti");
		hud.letterbox = Blank ("letterbox");
		hud.texVarie = Blank ("various");
		hud.texPercussioni = Blank ("percussion");
		hud.texSintetico = Blank ("synths");
		hud.texFiati = Blank ("winds");
		hud.texChipTune = Blank ("chiptune");
		hud.texCorde = Blank ("strings");
		// One layout slot for each screen width that editor_HUD knows: 800, 854, 1024, 1280.
		int[] widths = { 800, 854, 1024, 1280 };
		// For a width of 800 the slot is Rect(112, 0.86·h, 576, 0.14·h), where h is Screen.height:
		// the middle 72% of that width and the bottom 14% of the screen.
		hud.areaToolBassoIDX = widths.Select (w => new Rect (w * 0.14f, Screen.height * 0.86f, w * 0.72f, Screen.height * 0.14f)).ToArray ();
		hud._toolHudX = widths.Select (w => w * 0.85f).ToArray ();
		hud._toolHudY = widths.Select (w => 150f).ToArray ();
		hud._toolHudWidth = widths.Select (w => w * 0.15f).ToArray ();
		// The panel starts 150 down, so a height of Screen.height minus 150 takes it to the bottom
		// of the screen.
		hud._toolHudHeight = widths.Select (w => Screen.height - 150f).ToArray ();
		hud._toolHudVertical = widths.Select (w => 90f).ToArray ();
		// These are the same array objects, not copies, so a change to an entry of one shows in
		// the other.
		hud._toolScrollHeight = hud._toolHudHeight;
		hud._toolScrollWidth = hud._toolHudWidth;
		// The pickers start disabled; Engine runs no Start, Update or OnGUI on a disabled
		// behaviour until something enables it.
		hudObject.AddComponent<percussion> ().enabled = false;
		hudObject.AddComponent<synths> ().enabled = false;
		hudObject.AddComponent<winds> ().enabled = false;
		hudObject.AddComponent<chiptune> ().enabled = false;
		hudObject.AddComponent<strings> ().enabled = false;
		hudObject.AddComponent<editor_instruments> ().ingame_skin_IDX = Skins ("instruments_skin");

		new GameObject ("side_fade").AddComponent<editor_fade> ().fadeOutTexture = Blank ("side_fade");
		hud.comp_editor_text_export = Panel ("editor_text_export");
		hud.comp_editor_text_export.AddComponent<editor_text_export> ().menuSkin = Skin ("menuSkin");
		hud.comp_editor_text_import = Panel ("editor_text_import");
		hud.comp_editor_text_import.AddComponent<editor_text_import> ().menuSkin = Skin ("menuSkin");
		hud.comp_editor_options = Panel ("editor_options");
		hud.comp_editor_options.AddComponent<editor_options> ().menuSkin = Skin ("menuSkin");
		hud.bbcontrol = new GameObject ("bbcontrol");
		// The bbcontrol object gets the HUD as its hud, which onZoom reads to find the camera and
		// the zoom sizes.
		hud.bbcontrol.AddComponent<bbcontrol> ().hud = hud;

		// The world "add line" button rides with the camera, in the view's top right corner and in
		// front of the staff.
		GameObject addLine = new GameObject ("addLineButton");
		addLine.AddComponent<addLineButton> ();
		addLine.AddComponent<BoxCollider> ().size = new Vector3 (4, 2, 1);
		addLine.transform.parent = cameraObject.transform;
		// The parent is set first, so this offset is taken from the camera: from (25, -15, -15) it
		// puts the button at (43, 2, -10).
		addLine.transform.localPosition = new Vector3 (18, 17, 5);
	}

	/// <summary>A note block: ten keys from g4 down to e3, each with its tag, collider and key script.</summary>
	private static GameObject Section<T> (string name, string tag, Material blank) where T : Component
	{
		GameObject section = Prefab (name);
		section.AddComponent<noteEditor> ();
		string[] keys = { "g4", "f4", "e4", "d4", "c4", "b3", "a3", "g3", "f3", "e3" };
		for (int i = 0; i < keys.Length; i++) {
			GameObject key = new GameObject (keys [i]) { tag = tag };
			key.transform.parent = section.transform;
			// Keys sit 1 unit apart, from y 4.5 for g4 down to -4.5 for e3, one unit in front of
			// the block.
			key.transform.localPosition = new Vector3 (0, 4.5f - i, -1);
			// All the keys start with the same Material object. The Renderer makes its own copy
			// only when material is read, so changing one key's material leaves the others alone.
			key.AddComponent<Renderer> ().material = blank;
			// A height of 0.9 leaves a 0.1 gap between neighbouring keys, so their boxes never
			// overlap.
			key.AddComponent<BoxCollider> ().size = new Vector3 (1.5f, 0.9f, 1);
			key.AddComponent<T> ();
		}
		return section;
	}

	private static GameObject Prefab (string name)
	{
		GameObject prefab = Engine.Prefab (new GameObject (name));
		// Each prefab's material is named after the prefab, and that name is what the objects
		// command prints for its copies.
		prefab.AddComponent<Renderer> ().material = new Material { name = name };
		return prefab;
	}

	/// <summary>A menu panel, hidden until editor_HUD shows it.</summary>
	private static GameObject Panel (string name)
	{
		return new GameObject (name) { active = false };
	}

	private static Texture2D Blank (string name)
	{
		return new Texture2D { name = name };
	}

	private static GUISkin Skin (string name)
	{
		return new GUISkin { name = name };
	}

	private static GUISkin[] Skins (string name)
	{
		// The names run from name0 to name3, for example guiSkinComandi0.
		return Enumerable.Range (0, 4).Select (i => Skin (name + i)).ToArray ();
	}
}
