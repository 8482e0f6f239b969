/*
 * Scrollable palette of ten synth instruments, drawn on every GUI pass inside the tool area whose
 * bounds come from editor_HUD's static fields. Each button's label, icon and tooltip come from the
 * music_loader component on the instrument_piano object. A click stores that entry's description
 * in currentTIP and passes a two-letter code, icon and title to selectInstrument. That method
 * writes the code to musicEditor's static instrument and the icon and title to editor_instruments'
 * static fields, then has the musicEditor on musicController play c4 as a preview.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class synths : MonoBehaviour
{
	public GUISkin ingame_skin;

	public GUISkin tooltip_skin;

	public int iScale = 25;

	/// <summary>
	/// Fixed pixel width given to every button in this palette.
	/// </summary>
	public int bScaleX = 100;

	/// <summary>
	/// Kept between GUI passes so BeginScrollView gets back the user's offset; without it the list
	/// would snap to the top on each pass.
	/// </summary>
	private Vector2 scrollPosition;

	/// <summary>
	/// Description of the most recently clicked instrument.
	/// </summary>
	public string currentTIP;

	public virtual void OnGUI()
	{
		// Both lookups run on every OnGUI call, which Unity makes several times per frame. If no
		// instrument_piano object exists, Find returns null and the next line throws.
		GameObject pianoObject = GameObject.Find("instrument_piano");
		music_loader music_loader = (music_loader)pianoObject.GetComponent("music_loader");
		// Set before any control is drawn so all buttons below use ingame_skin.
		GUI.skin = ingame_skin;
		GUILayout.BeginArea(new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		// Horizontal bar only when needed, vertical bar always shown; the returned offset is
		// written back so scrolling persists.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
		GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
		// Each instrument gets its own horizontal group, so the buttons stack one per row.
		GUILayout.BeginHorizontal();
			// GUIContent's third argument is the tooltip, so hovering puts the description into
			// GUI.tooltip; Button returns true only for the click event itself.
			if (GUILayout.Button(new GUIContent(music_loader.synthhor.title, music_loader.synthhor.icon, music_loader.synthhor.description), GUILayout.Width(bScaleX)))
		{
			currentTIP = music_loader.synthhor.description;
			// Codes are shared with the other palettes: av, au and as also select synthhor,
			// steelyec and oomph in various, so a sound keeps one code wherever it is picked.
			selectInstrument("av", music_loader.synthhor.icon, music_loader.synthhor.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.zap.title, music_loader.zap.icon, music_loader.zap.description), GUILayout.Width(bScaleX)))
		{
			currentTIP= music_loader.zap.description;
			// Two codes in this palette are separate entries with no duplicate elsewhere here: bn
			// for zap and bm for technostab.
			selectInstrument("bn", music_loader.zap.icon, music_loader.zap.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.technostab.title, music_loader.technostab.icon, music_loader.technostab.description), GUILayout.Width(bScaleX)))
		{
			currentTIP= music_loader.technostab.description;
			selectInstrument("bm", music_loader.technostab.icon, music_loader.technostab.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.synthbass.title, music_loader.synthbass.icon, music_loader.synthbass.description), GUILayout.Width(bScaleX)))
		{
			currentTIP= music_loader.synthbass.description;
			selectInstrument("bl", music_loader.synthbass.icon, music_loader.synthbass.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.rave.title, music_loader.rave.icon, music_loader.rave.description), GUILayout.Width(bScaleX)))
		{
			currentTIP= music_loader.rave.description;
			selectInstrument("bj", music_loader.rave.icon, music_loader.rave.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.squelb.title, music_loader.squelb.icon, music_loader.squelb.description), GUILayout.Width(bScaleX)))
		{
			currentTIP = music_loader.squelb.description;
			selectInstrument("bk", music_loader.squelb.icon, music_loader.squelb.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.laser.title, music_loader.laser.icon, music_loader.laser.description), GUILayout.Width(bScaleX)))
		{
			currentTIP = music_loader.laser.description;
			selectInstrument("bi", music_loader.laser.icon, music_loader.laser.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.bugwater.title, music_loader.bugwater.icon, music_loader.bugwater.description), GUILayout.Width(bScaleX)))
		{
			currentTIP= music_loader.bugwater.description;
			selectInstrument("bh", music_loader.bugwater.icon, music_loader.bugwater.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.steelyec.title, music_loader.steelyec.icon, music_loader.steelyec.description), GUILayout.Width(bScaleX)))
		{
			currentTIP= music_loader.steelyec.description;
			selectInstrument("au", music_loader.steelyec.icon, music_loader.steelyec.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.oomph.title, music_loader.oomph.icon, music_loader.oomph.description), GUILayout.Width(bScaleX)))
		{
		 	currentTIP=music_loader.oomph.description;
			selectInstrument("as", music_loader.oomph.icon, music_loader.oomph.title);
		}
		
		GUILayout.EndHorizontal();
		// Groups close in reverse order of opening: vertical, scroll view, area; a mismatched
		// Begin/End pair makes Unity report a layout error.
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		// Set after the area closes and left active for later GUI code; unlike tool_template, this
		// class draws no tooltip label itself.
		GUI.skin = tooltip_skin;
	}

	/// <summary>
	/// Writes the choice into static state that every palette shares, so the last click in any
	/// palette wins, then plays a preview.
	/// </summary>
	public virtual void selectInstrument(string instru, Texture2D icon, string title)
	{
		GameObject controller = GameObject.Find("musicController");
		// GetComponent by name returns Component, hence the cast; musicController must carry a
		// musicEditor for playTest to run.
		musicEditor editor = (musicEditor)controller.GetComponent("musicEditor");
		// instrument is static, so it is set through the type; the instance is needed only for
		// playTest.
		musicEditor.instrument = instru;
		editor_instruments.selectedTool = icon;
		editor_instruments.selectedName = title;
		// This palette previews c4; various previews g4.
		editor.playTest("c4");
	}
}
