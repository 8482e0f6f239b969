/*
 * Main menu drawn with immediate-mode GUI. Start runs a coroutine that shows the loading text,
 * plays a beep, waits briefly, stores level index 1 and then loads the editor scene by name. A
 * second button opens a web page.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menuscript : MonoBehaviour
{
	public GUISkin menuSkin;

	public AudioClip beep;

	public float areaWidth = 200f;

	public float areaHeight = 200f;

	/// <summary>
	/// Set once openLevel begins and never cleared, so both buttons disappear and a second click
	/// cannot start another load.
	/// </summary>
	private bool loading;

	public GameObject loadingText;

	public virtual void Start()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = menuSkin;
		// Centres the area horizontally and at 80% of screen height, e.g. 1024x768 with 200x200
		// gives x 412, y 514.4, then 464.4 after the 50 shift.
		float areaX = Screen.width * 0.5f - areaWidth * 0.5f;
		float areaY = Screen.height * 0.8f - areaHeight * 0.5f;
		GUILayout.BeginArea(new Rect(areaX, areaY - 50f, areaWidth, areaHeight));
		if (!loading && GUILayout.Button("Start"))
		{
			StartCoroutine_Auto(openLevel("music_editor"));
		}
		GUILayout.Label(string.Empty);
		if (!loading && GUILayout.Button("Other Apps"))
		{
			Application.OpenURL("http://www.jalbeza.com");
		}
		GUILayout.EndArea();
	}

	public virtual IEnumerator openLevel(string level)
	{
		// Shown before the wait so it is visible while the beep plays.
		loadingText.active = true;
		loading = true;
		// Needs an AudioSource on this object.
		GetComponent<AudioSource>().PlayOneShot(beep);
		// The 0.35 s delay lets the beep be heard before the scene change.
		yield return new WaitForSeconds(0.35f);
		// Stores 1 under the same key that loading reads on Start.
		PlayerPrefs.SetInt("levelToLoadDuringLoadingScene", 1);
		Application.LoadLevel(level);
	}
}
