/*
 * Serializable holder for one instrument: fourteen clips named a3 to g3 and a4 to g4, plus volume,
 * energy level, temperature, icon, title and description.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SoundSet
{
	public AudioClip a4;

	public AudioClip b4;

	public AudioClip c4;

	public AudioClip d4;

	public AudioClip e4;

	public AudioClip f4;

	public AudioClip g4;

	public AudioClip a3;

	public AudioClip b3;

	public AudioClip c3;

	public AudioClip d3;

	public AudioClip e3;

	public AudioClip f3;

	public AudioClip g3;

	/// <summary>
	/// Has no initializer, unlike SampleSet's, so it starts at 0.
	/// </summary>
	public float myVolume;

	public float energyLevel;

	public int temperature;

	public Texture2D icon;

	public string title;

	public string description;
}
