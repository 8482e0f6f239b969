/*
 * Two-button wind palette offering tenorsax and whistler, with the same layout and selection path
 * as the other palettes. The fixed-width buttons draw from the music_loader entries. A click
 * stores the entry's description in currentTIP, and selectInstrument sets the shared static
 * selection and previews c4.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class winds : MonoBehaviour
{
	public GUISkin ingame_skin;

	public GUISkin tooltip_skin;

	public int iScale = 25;

	public int bScaleX = 100;

	/// <summary>
	/// Kept across GUI passes so the scroll offset survives each redraw.
	/// </summary>
	private Vector2 scrollPosition;

	public string currentTIP;

	public virtual void OnGUI()
	{
		GameObject pianoObject = GameObject.Find("instrument_piano");
		// If instrument_piano is missing, Find returns null and this line throws.
		music_loader music_loader = (music_loader)pianoObject.GetComponent("music_loader");
		GUI.skin = ingame_skin;
		GUILayout.BeginArea(new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
		GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
		GUILayout.BeginHorizontal();
			// Code aw here matches tenorsax in various, so either palette selects the same sound.
			if (GUILayout.Button(new GUIContent(music_loader.tenorsax.title, music_loader.tenorsax.icon, music_loader.tenorsax.description), GUILayout.Width(bScaleX))) 
		{
			currentTIP = music_loader.tenorsax.description;
			selectInstrument("aw", music_loader.tenorsax.icon, music_loader.tenorsax.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.whistler.title, music_loader.whistler.icon, music_loader.whistler.description), GUILayout.Width(bScaleX))) 	
		{
			currentTIP = music_loader.whistler.description;
			// bg appears only in this palette.
			selectInstrument("bg", music_loader.whistler.icon, music_loader.whistler.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		// Left active after the area closes; no tooltip label is drawn here.
		GUI.skin = tooltip_skin;
	}

	public virtual void selectInstrument(string instru, Texture2D icon, string title)
	{
		GameObject controller = GameObject.Find("musicController");
		musicEditor editor = (musicEditor)controller.GetComponent("musicEditor");
		// Static field, so the last palette clicked decides the instrument.
		musicEditor.instrument = instru;
		editor_instruments.selectedTool = icon;
		editor_instruments.selectedName = title;
		// Preview note is c4, as in synths.
		editor.playTest("c4");
	}
}
