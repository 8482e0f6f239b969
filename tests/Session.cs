using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the example host as a user would, from a fresh start of the program: statics back to their
/// first values and no saved PlayerPrefs, in a folder of the tests' own.
/// </summary>
public abstract class Session
{
	/// <summary>Every static of the project's classes as the program starts; an Array as its items.</summary>
	private static readonly List<(FieldInfo field, object value)> firstValues = new List<(FieldInfo, object)> ();

	static Session ()
	{
		string folder = Path.Combine (Path.GetTempPath (), "music-editor-tests-" + Environment.ProcessId);
		Directory.CreateDirectory (folder);
		Directory.SetCurrentDirectory (folder);
		foreach (Type type in typeof(musicEditor).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters)) {
			RuntimeHelpers.RunClassConstructor (type.TypeHandle);
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral)) {
				object value = field.GetValue (null);
				UnityScript.Lang.Array array = value as UnityScript.Lang.Array;
				firstValues.Add ((field, array == null ? value : Enumerable.Range (0, array.length).Select (i => array [i]).ToArray ()));
			}
		}
	}

	protected Session ()
	{
		File.Delete ("PlayerPrefs.txt");
	}

	/// <summary>Starts the program in a scene, as at a new launch, and runs the commands.</summary>
	protected static string Start (string scene, params string[] commands)
	{
		foreach (var first in firstValues) {
			object[] items = first.value as object[];
			first.field.SetValue (null, items == null ? first.value : new UnityScript.Lang.Array (items));
		}
		return Capture (() => Program.Run (scene, new StringReader (string.Join ("\n", commands))));
	}

	/// <summary>Goes on with more commands in the running program.</summary>
	protected static string Do (params string[] commands)
	{
		return Capture (() => Array.ForEach (commands, c => Program.Command (c)));
	}

	private static string Capture (Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			run ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static string[] Lines (string output, string prefix)
	{
		return output.Split ('\n').Select (l => l.TrimEnd ('\r')).Where (l => l.StartsWith (prefix)).ToArray ();
	}

	protected static Vector3 PositionOf (string path)
	{
		return GameObject.Find (path).transform.position;
	}
}
