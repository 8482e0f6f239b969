// Stand-in for the Unity engine's Input, Physics and PlayerPrefs (plain, driven by the host
// through Engine): only the members that src/ calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition {
			get { return Engine.mousePosition; }
		}

		public static bool GetKeyDown (string name)
		{
			return Engine.keysDown.Contains (name);
		}

		public static bool GetKeyUp (string name)
		{
			return Engine.keysUp.Contains (name);
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && Engine.mouseHeld;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active BoxCollider in front of the ray that holds its x and y, skipping layer
		/// 2 (Ignore Raycast).
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject obj in Engine.SceneObjects ().Where (o => o.layer != 2)) {
				BoxCollider box = obj.GetComponent<BoxCollider> ();
				if (box == null) {
					continue;
				}
				Vector3 centre = obj.transform.position;
				float distance = centre.z - ray.origin.z;
				if (System.Math.Abs (ray.origin.x - centre.x) <= box.size.x / 2 && System.Math.Abs (ray.origin.y - centre.y) <= box.size.y / 2
					&& distance >= 0 && distance <= maxDistance && distance < hitInfo.distance) {
					hitInfo = new RaycastHit { transform = obj.transform, distance = distance };
				}
			}
			return hitInfo.transform != null;
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, one key and its value a line, so that
	/// saved songs are there at the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		private static Dictionary<string, string> Read ()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string> ();
			if (File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					string[] parts = line.Split ('\t', 2);
					prefs [parts [0]] = parts [1];
				}
			}
			return prefs;
		}

		private static void Write (Dictionary<string, string> prefs)
		{
			File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value));
		}

		private static void Set (string key, string value)
		{
			Dictionary<string, string> prefs = Read ();
			prefs [key] = value;
			Write (prefs);
		}

		public static bool HasKey (string key)
		{
			return Read ().ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			Dictionary<string, string> prefs = Read ();
			prefs.Remove (key);
			Write (prefs);
		}

		public static int GetInt (string key)
		{
			string value;
			int number;
			return Read ().TryGetValue (key, out value) && int.TryParse (value, out number) ? number : 0;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value.ToString ());
		}

		public static string GetString (string key)
		{
			string value;
			return Read ().TryGetValue (key, out value) ? value : string.Empty;
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}
	}
}
