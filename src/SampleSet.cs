/*
 * Serializable holder pairing one audio clip with its icon, volume, energy level, temperature and
 * title.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SampleSet
{
	public AudioClip sample;

	public Texture2D icon;

	public float myVolume = 0.5f;

	public float energyLevel;

	public int temperature;

	public string title;
}
