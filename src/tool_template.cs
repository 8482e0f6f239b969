/*
 * Single-button palette that uses the same layout and selection path as the other instrument
 * palettes but offers only the piano. Clicking it selects code aa and previews c4. Unlike those
 * palettes, it draws GUI.tooltip itself in the rectangle given by editor_HUD's tooltip fields.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class tool_template : MonoBehaviour
{
	public GUISkin ingame_skin;

	public GUISkin tooltip_skin;

	public int iScale = 25;

	public int bScaleX = 100;

	private Vector2 scrollPosition;

	public virtual void OnGUI()
	{
		GameObject pianoObject = GameObject.Find("instrument_piano");
		music_loader music_loader = (music_loader)pianoObject.GetComponent("music_loader");
		GUI.skin = ingame_skin;
		GUILayout.BeginArea(new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
		GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
		GUILayout.BeginHorizontal();
			// The tooltip is the fixed text helpme rather than the piano's description, and no
			// currentTIP is kept.
			if (GUILayout.Button(new GUIContent(music_loader.piano.title, music_loader.piano.icon, "helpme"), GUILayout.Width(bScaleX))) 
				selectInstrument("aa", music_loader.piano.icon, music_loader.piano.title);
		
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		GUI.skin = tooltip_skin;
		// GUI.tooltip reflects controls drawn earlier in this pass, so the label must come after
		// the button; it is empty when nothing with a tooltip is hovered.
		GUI.Label(new Rect(editor_HUD.tooltipX, editor_HUD.tooltipY, editor_HUD.tooltipWidth, editor_HUD.tooltipHeight), GUI.tooltip);
	}

	public virtual void selectInstrument(string instru, Texture2D icon, string title)
	{
		GameObject controller = GameObject.Find("musicController");
		musicEditor editor = (musicEditor)controller.GetComponent("musicEditor");
		musicEditor.instrument = instru;
		editor_instruments.selectedTool = icon;
		editor_instruments.selectedName = title;
		// Same preview note as synths and winds.
		editor.playTest("c4");
	}
}
