// Not a Unity name: the stand-in engine's own player loop, for the host (example/) to register
// and load scenes, run frames and hand in input, clicks and slider values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] sceneNames = new string[0];
		public static Action[] sceneBuilders = new Action[0];
		internal static int pendingScene = -1;
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Object> toDestroy = new List<Object> ();
		internal static List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(MonoBehaviour who, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)> ();

		/// <summary>Input for the next frame; keys are cleared after it.</summary>
		public static HashSet<string> keysDown = new HashSet<string> ();
		public static HashSet<string> keysUp = new HashSet<string> ();
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		private static bool mouseWasHeld;

		/// <summary>A click for the next GUI pass: the first Button or Toggle showing this text takes it.</summary>
		public static string click;
		/// <summary>A value for the next HorizontalSlider drawn.</summary>
		public static float? slide;
		/// <summary>The controls drawn in the last GUI pass, one a line.</summary>
		public static List<string> controls = new List<string> ();

		/// <summary>Takes an object out of the scene, to serve as a prefab for Instantiate.</summary>
		public static GameObject Prefab (GameObject obj)
		{
			roots.Remove (obj);
			return obj;
		}

		/// <summary>Every active scene object, depth first.</summary>
		public static IEnumerable<GameObject> SceneObjects ()
		{
			Stack<GameObject> open = new Stack<GameObject> (Enumerable.Reverse (roots.ToList ()));
			while (open.Count > 0) {
				GameObject obj = open.Pop ();
				if (!obj.activeSelf) {
					continue;
				}
				yield return obj;
				for (int i = obj.transform.children.Count - 1; i >= 0; i--) {
					open.Push (obj.transform.children [i].gameObject);
				}
			}
		}

		public static string PathOf (GameObject obj)
		{
			Transform parent = obj.transform.parent;
			return parent == null ? obj.name : PathOf (parent.gameObject) + "/" + obj.name;
		}

		public static void Frame ()
		{
			if (pendingScene >= 0) {
				foreach (GameObject root in roots) {
					MarkDestroyed (root);
				}
				roots.Clear ();
				invokes.Clear ();
				coroutines.Clear ();
				int index = pendingScene;
				pendingScene = -1;
				Console.WriteLine ("[scene] " + sceneNames [index]);
				sceneBuilders [index] ();
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Started (behaviour);
			}
			if (mouseHeld && !mouseWasHeld && Camera.main != null) {
				RaycastHit hit;
				if (Physics.Raycast (Camera.main.ScreenPointToRay (mousePosition), out hit, Mathf.Infinity)) {
					foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.gameObject == hit.transform.gameObject)) {
						Call (behaviour, "OnMouseDown");
					}
				}
			}
			mouseWasHeld = mouseHeld;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Call (Started (behaviour), "Update");
			}
			foreach (var due in invokes.Where (i => i.at <= Time.time + 1e-4f).OrderBy (i => i.at).ToList ()) {
				if (invokes.Remove (due) && !due.who.destroyed) {
					Call (due.who, due.method);
				}
			}
			foreach (var due in coroutines.Where (c => c.at <= Time.time + 1e-4f).ToList ()) {
				coroutines.Remove (due);
				if (!due.who.destroyed) {
					Resume (due.who, due.routine);
				}
			}
			controls.Clear ();
			GUI.tooltip = string.Empty;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Call (Started (behaviour), "OnGUI");
			}
			foreach (Object obj in toDestroy) {
				Remove (obj);
			}
			toDestroy.Clear ();
			keysDown.Clear ();
			keysUp.Clear ();
			Time.time += Time.deltaTime;
		}

		/// <summary>Records a control drawn in this GUI pass; true where it takes the pending click.</summary>
		internal static bool Record (string kind, string text, string tooltip)
		{
			if (string.IsNullOrEmpty (text)) {
				return false;
			}
			controls.Add (kind + " \"" + text + "\"" + (string.IsNullOrEmpty (tooltip) ? string.Empty : " (" + tooltip + ")"));
			if (click != text || kind == "Label" || kind == "TextArea") {
				return false;
			}
			click = null;
			GUI.tooltip = tooltip ?? string.Empty;
			return true;
		}

		/// <summary>Calls a method of that name with no parameters, where the behaviour has one; an exception is printed.</summary>
		internal static void Call (MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				method?.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("[exception] " + e.InnerException);
			}
		}

		internal static void Resume (MonoBehaviour behaviour, IEnumerator routine)
		{
			try {
				if (routine.MoveNext ()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					coroutines.Add ((behaviour, routine, Time.time + (wait == null ? 0 : wait.seconds)));
				}
			} catch (Exception e) {
				Console.WriteLine ("[exception] " + e);
			}
		}

		internal static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				Component clone = component.Copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}

		/// <summary>The enabled behaviours of the active scene objects, as they stand now.</summary>
		private static List<MonoBehaviour> Behaviours ()
		{
			return SceneObjects ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		private static MonoBehaviour Started (MonoBehaviour behaviour)
		{
			if (!behaviour.started) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			return behaviour;
		}

		private static void Remove (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				gameObject.transform.parent?.children.Remove (gameObject.transform);
				roots.Remove (gameObject);
				MarkDestroyed (gameObject);
			} else if (obj is Component component) {
				component.gameObject.components.Remove (component);
				component.destroyed = true;
			}
		}

		private static void MarkDestroyed (GameObject obj)
		{
			obj.destroyed = true;
			foreach (Component component in obj.components) {
				component.destroyed = true;
			}
			foreach (Transform child in obj.transform.children) {
				MarkDestroyed (child.gameObject);
			}
		}
	}
}
