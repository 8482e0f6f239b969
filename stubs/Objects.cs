// Stand-in for the Unity engine's objects and components (plain: no rendering, no sound): only
// the members that src/ calls. The scene graph itself lives in Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>A deep copy of a GameObject (children and components) put into the scene.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy (Object obj)
		{
			Engine.toDestroy.Add (obj);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material ()
		{
		}

		public Material (Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		/// <summary>A new object is a root of the scene, as in Unity.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.roots.Add (this);
		}

		public bool active {
			get { return activeSelf; }
			set { activeSelf = value; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public T AddComponent<T> () where T : Component
		{
			T component = Activator.CreateInstance<T> ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>Calls the method on every behaviour of this object that has it.</summary>
		public void SendMessage (string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (behaviour, methodName);
			}
		}

		/// <summary>
		/// An active scene object of that name at any depth; "/a/b" walks from the root a to its
		/// child b.
		/// </summary>
		public static GameObject Find (string name)
		{
			if (!name.StartsWith ("/")) {
				return Engine.SceneObjects ().FirstOrDefault (o => o.name == name);
			}
			string[] parts = name.Substring (1).Split ('/');
			GameObject found = Engine.roots.FirstOrDefault (o => o.activeSelf && o.name == parts [0]);
			for (int i = 1; i < parts.Length && found != null; i++) {
				found = found.transform.children.Select (t => t.gameObject).FirstOrDefault (o => o.activeSelf && o.name == parts [i]);
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent (type);
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>The parent's position plus the local offset.</summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position, as in Unity.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform == null) {
					Engine.roots.Remove (gameObject);
				} else {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value == null) {
					Engine.roots.Add (gameObject);
				} else {
					value.children.Add (this);
				}
				position = world;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.who == this && i.method == methodName);
		}

		/// <summary>Runs the routine to its first yield now; Engine resumes it.</summary>
		public void StartCoroutine_Auto (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.started = false;
			return copy;
		}
	}

	public class Renderer : Component
	{
		private Material current;
		private bool owned;

		/// <summary>Reading it gives this renderer its own copy, as in Unity.</summary>
		public Material material {
			get {
				if (!owned && current != null) {
					current = new Material (current);
					owned = true;
				}
				return current;
			}
			set {
				current = value;
				owned = false;
			}
		}

		public Material sharedMaterial {
			get { return current; }
		}
	}

	public class BoxCollider : Component
	{
		/// <summary>The box's size, centred on its object.</summary>
		public Vector3 size;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			PlayOneShot (clip, 1f);
		}

		public void PlayOneShot (AudioClip clip, float volume)
		{
			Console.WriteLine ("[audio] play " + clip.name + " volume " + volume.ToString (CultureInfo.InvariantCulture));
		}

		public void Stop ()
		{
			Console.WriteLine ("[audio] stop");
		}
	}

	/// <summary>An orthographic camera drawing into its viewport rect.</summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public float aspect {
			get { return rect.width * Screen.width / (rect.height * Screen.height); }
		}

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main {
			get {
				return Engine.SceneObjects ().Where (o => o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		public Ray ScreenPointToRay (Vector3 point)
		{
			float viewX = (point.x - rect.x * Screen.width) / (rect.width * Screen.width);
			float viewY = (point.y - rect.y * Screen.height) / (rect.height * Screen.height);
			Vector3 eye = transform.position;
			Vector3 origin = new Vector3 (eye.x + (viewX * 2 - 1) * orthographicSize * aspect, eye.y + (viewY * 2 - 1) * orthographicSize, eye.z);
			return new Ray { origin = origin, direction = new Vector3 (0, 0, 1) };
		}

		public Vector3 WorldToScreenPoint (Vector3 point)
		{
			Vector3 eye = transform.position;
			float viewX = ((point.x - eye.x) / (orthographicSize * aspect) + 1) / 2;
			float viewY = ((point.y - eye.y) / orthographicSize + 1) / 2;
			return new Vector3 ((rect.x + viewX * rect.width) * Screen.width, (rect.y + viewY * rect.height) * Screen.height, point.z - eye.z);
		}
	}
}
