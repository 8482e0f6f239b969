// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIContent): nothing is drawn; each
// control is recorded in Engine.controls, and a click or slider value handed in by the host is
// returned by the first control that matches. Layout calls are no-ops.
using System.Globalization;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text;
		public Texture image;
		public string tooltip;

		public GUIContent (string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}

		public GUIContent (string text, Texture image, string tooltip)
		{
			this.text = text;
			this.image = image;
			this.tooltip = tooltip;
		}

		internal string shown {
			get { return string.IsNullOrEmpty (text) && image != null ? image.name : text; }
		}
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static int depth;
		/// <summary>The tooltip of the control clicked in this pass.</summary>
		public static string tooltip = string.Empty;

		/// <summary>
		/// In this stub it draws nothing, unlike Unity, which draws the texture into the rectangle.
		/// </summary>
		public static void DrawTexture (Rect position, Texture image)
		{
		}

		public static void Label (Rect position, string text)
		{
			Engine.Record ("Label", text, null);
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width (float width)
		{
			return new GUILayoutOption ();
		}

		public static GUILayoutOption Height (float height)
		{
			return new GUILayoutOption ();
		}

		public static GUILayoutOption MinWidth (float width)
		{
			return new GUILayoutOption ();
		}

		public static void BeginArea (Rect area)
		{
		}

		public static void EndArea ()
		{
		}

		public static void BeginVertical (params GUILayoutOption[] options)
		{
		}

		public static void EndVertical ()
		{
		}

		public static void BeginHorizontal (params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal ()
		{
		}

		/// <summary>
		/// It gives back the position it was passed, unlike Unity, which returns the position as
		/// the user has scrolled it.
		/// </summary>
		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		/// <summary>
		/// The same holds here: the scroll position comes back unchanged, and both show flags are
		/// ignored.
		/// </summary>
		public static Vector2 BeginScrollView (Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView ()
		{
		}

		public static void Label (string text, params GUILayoutOption[] options)
		{
			Engine.Record ("Label", text, null);
		}

		public static void Label (GUIContent content, params GUILayoutOption[] options)
		{
			Engine.Record ("Label", content.shown, content.tooltip);
		}

		public static void Label (Texture image, params GUILayoutOption[] options)
		{
			Engine.Record ("Label", image == null ? null : image.name, null);
		}

		public static string TextArea (string text, params GUILayoutOption[] options)
		{
			Engine.Record ("TextArea", text, null);
			return text;
		}

		public static bool Button (string text, params GUILayoutOption[] options)
		{
			return Engine.Record ("Button", text, null);
		}

		public static bool Button (GUIContent content, params GUILayoutOption[] options)
		{
			return Engine.Record ("Button", content.shown, content.tooltip);
		}

		public static bool Button (Texture image, params GUILayoutOption[] options)
		{
			return Engine.Record ("Button", image.name, null);
		}

		public static bool Toggle (bool value, string text, params GUILayoutOption[] options)
		{
			return Toggle (value, new GUIContent (text, null), options);
		}

		/// <summary>A click flips the toggle.</summary>
		public static bool Toggle (bool value, GUIContent content, params GUILayoutOption[] options)
		{
			return value != Engine.Record (value ? "Toggle [x]" : "Toggle [ ]", content.shown, content.tooltip);
		}

		public static float HorizontalSlider (float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			if (Engine.slide != null) {
				value = Engine.slide.Value;
				Engine.slide = null;
			}
			Engine.controls.Add ("HorizontalSlider " + value.ToString (CultureInfo.InvariantCulture) + " of " + leftValue + " to " + rightValue);
			return value;
		}
	}
}
