// The host's part: loads a scene of the build in the stand-in engine and runs frames while it
// reads commands, one a line, from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Run (args.Length > 0 ? args [0] : "0", Console.In);
	}

	/// <summary>Starts in the scene named (or numbered) and runs the commands until the input ends.</summary>
	public static void Run (string scene, TextReader input)
	{
		Scenes.Register ();
		int index;
		if (!int.TryParse (scene, out index)) {
			index = Array.IndexOf (Engine.sceneNames, scene);
		}
		if (index < 0 || index >= Engine.sceneNames.Length) {
			Console.WriteLine ("no scene \"" + scene + "\"");
			return;
		}
		Application.LoadLevel (index);
		Engine.Frame ();
		string line;
		while ((line = input.ReadLine ()) != null && Command (line.Trim ())) {
		}
	}

	/// <summary>Runs one command, at least one frame; false for quit.</summary>
	public static bool Command (string line)
	{
		string[] words = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words [1].Trim () : string.Empty;
		switch (words.Length == 0 ? string.Empty : words [0]) {
		case "click":
			Engine.click = argument;
			Engine.Frame ();
			if (Engine.click != null) {
				Console.WriteLine ("no control \"" + argument + "\" on screen");
				Engine.click = null;
			}
			// One more frame, so that the Updates serve what the click asked for.
			Engine.Frame ();
			break;
		case "slide":
			Engine.slide = float.Parse (argument, CultureInfo.InvariantCulture);
			Engine.Frame ();
			break;
		case "key":
			Engine.keysDown.Add (argument);
			Engine.Frame ();
			Engine.keysUp.Add (argument);
			Engine.Frame ();
			break;
		case "press":
			foreach (string path in argument.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				GameObject target = GameObject.Find (path);
				if (target == null || Camera.main == null) {
					Console.WriteLine ("no object \"" + path + "\"");
					continue;
				}
				Engine.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
				Engine.mouseHeld = true;
				Engine.Frame ();
			}
			Engine.mouseHeld = false;
			Engine.Frame ();
			break;
		case "wait":
			int frames = (int)Math.Round (float.Parse (argument, CultureInfo.InvariantCulture) / Time.deltaTime);
			for (int i = 0; i < Math.Max (frames, 1); i++) {
				Engine.Frame ();
			}
			break;
		case "screen":
			Engine.Frame ();
			Engine.controls.ForEach (Console.WriteLine);
			break;
		case "objects":
			Engine.Frame ();
			foreach (GameObject obj in Engine.SceneObjects ().Where (o => Engine.PathOf (o).StartsWith (argument))) {
				Renderer renderer = obj.GetComponent<Renderer> ();
				Camera camera = obj.GetComponent<Camera> ();
				Console.WriteLine (Engine.PathOf (obj) + " " + obj.transform.position
					+ (renderer == null ? string.Empty : " material " + renderer.sharedMaterial.name)
					+ (renderer == null || renderer.sharedMaterial.mainTexture == null ? string.Empty : " texture " + renderer.sharedMaterial.mainTexture.name)
					+ (camera == null ? string.Empty : " orthographicSize " + camera.orthographicSize.ToString (CultureInfo.InvariantCulture)));
			}
			break;
		case "quit":
			return false;
		case "":
			break;
		default:
			Console.WriteLine ("unknown command \"" + words [0] + "\"");
			break;
		}
		return true;
	}
}
