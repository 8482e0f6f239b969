/*
 * Draws a centered pause panel; Resume clears musicEditor.hasMenu and hides the panel, and Main
 * Menu hides it and loads scene index 0.
 */
using System;
using UnityEngine;

[Serializable]
public class editor_options : MonoBehaviour {
	public GUISkin menuSkin;
	public float areaWidth = 200;
	public float areaHeight = 200;
	public virtual void OnGUI() {
		GUI.skin = menuSkin;
		// Centers the area; a 200 by 200 panel on an 800 by 480 screen starts at 300, 140.
		float x = Screen.width * 0.5f - areaWidth * 0.5f;
		float y = Screen.height * 0.5f - areaHeight * 0.5f;
		GUI.Label(new Rect(x, y, areaWidth, areaHeight), string.Empty);
		GUILayout.BeginArea(new Rect(x, y, areaWidth, areaHeight));
		GUILayout.BeginVertical();
		GUILayout.Label(string.Empty);
		if(GUILayout.Button("Resume")) {
			musicEditor.hasMenu = false;
			gameObject.active = false;
		}
		if(GUILayout.Button("Main Menu")) {
			gameObject.active = false;
			Application.LoadLevel(0);
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
}
