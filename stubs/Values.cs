// Stand-in for the Unity engine's value types and small static services (plain: no rendering):
// only the members that src/ calls.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01 (t);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			// Prints at most two decimals and drops trailing zeros, giving (0, 0, 0); Unity prints
			// a fixed number of decimals.
			return FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public enum SendMessageOptions
	{
		DontRequireReceiver
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Clamp01 (float value)
		{
			return Math.Clamp (value, 0f, 1f);
		}

		public static float Abs (float value)
		{
			return Math.Abs (value);
		}

		public static int Abs (int value)
		{
			return Math.Abs (value);
		}

		public static float Ceil (float value)
		{
			return MathF.Ceiling (value);
		}

		public static float Floor (float value)
		{
			return MathF.Floor (value);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A settable field fixed at a sixtieth of a second; in Unity it is read-only and measured
		/// each frame.
		/// </summary>
		public static float deltaTime = 1f / 60f;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel (int index)
		{
			Engine.pendingScene = index;
		}

		public static void LoadLevel (string name)
		{
			Engine.pendingScene = System.Array.IndexOf (Engine.sceneNames, name);
		}

		public static void OpenURL (string url)
		{
			// Only writes the url to the console; Unity opens it.
			Console.WriteLine ("[url] " + url);
		}
	}
}
