// Stand-in for UnityScript.Lang.Array, UnityScript's growable array from Unity's own runtime
// (not served by any registry): only the members that src/ calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private List<object> items;

		public Array (params object[] values)
		{
			items = new List<object> (values);
		}

		public static implicit operator Array (string[] values)
		{
			return new Array (values);
		}

		public int length {
			get { return items.Count; }
		}

		public object this [int index] {
			get { return items [index]; }
			set { items [index] = value; }
		}

		/// <summary>Adds the value at the end and returns the new length.</summary>
		public int Push (object value)
		{
			items.Add (value);
			return items.Count;
		}

		public void Clear ()
		{
			items.Clear ();
		}

		public void RemoveAt (int index)
		{
			items.RemoveAt (index);
		}

		public string join (string separator)
		{
			return string.Join (separator, items);
		}

		public override string ToString ()
		{
			return join (",");
		}
	}
}
