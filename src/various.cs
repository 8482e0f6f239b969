/*
 * Largest instrument palette: twenty-five buttons, one per row, in a scroll view inside
 * editor_HUD's tool area, each built from one music_loader entry's title, icon and description. A
 * click copies the description into currentTIP and hands a two-letter code, icon and title to
 * selectInstrument. That method sets the shared static selection and previews the sound at g4.
 * Several entries repeat buttons from other palettes with the same codes (piano aa, oomph as,
 * steelyec au, synthhor av, tenorsax aw), so a sound maps to one code wherever it is chosen.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class various : MonoBehaviour
{
	public GUISkin ingame_skin;

	public GUISkin tooltip_skin;

	public int iScale = 25;

	/// <summary>
	/// Applied only to scratch, snap, voicewhat, eping and alarm; every other button here sizes to
	/// its content.
	/// </summary>
	public int bScaleX = 100;

	/// <summary>
	/// Preserved across GUI passes so the long list keeps its scroll offset; resetting it would
	/// jump back to the top each frame.
	/// </summary>
	private Vector2 scrollPosition;

	/// <summary>
	/// Updated on each click to the chosen entry's description; it stays at its last value until
	/// another button is pressed.
	/// </summary>
	public string currentTIP;

	public virtual void OnGUI()
	{
		// Looked up again on every OnGUI call; if instrument_piano is missing, Find returns null
		// and the component fetch throws before anything is drawn.
		GameObject pianoObject = GameObject.Find("instrument_piano");
		music_loader music_loader = (music_loader)pianoObject.GetComponent("music_loader");
		// Must be set before the first control so the whole palette uses ingame_skin.
		GUI.skin = ingame_skin;
		GUILayout.BeginArea(new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		// Horizontal scrollbar appears only when needed and the vertical one always; the offset is
		// stored back so user scrolling persists.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
		// MinWidth keeps the column at least editor_HUD.toolHudVertical wide, which can force the
		// horizontal scrollbar when the view is narrower.
		GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
		GUILayout.BeginHorizontal();
			// No width option here, so this button sizes to its title and icon; the third
			// GUIContent argument becomes GUI.tooltip while hovered.
			if (GUILayout.Button(new GUIContent(music_loader.piano.title, music_loader.piano.icon, music_loader.piano.description))) 
			{
			
				currentTIP = music_loader.piano.description;
				// aa is the same code tool_template uses for the piano.
				selectInstrument("aa", music_loader.piano.icon, music_loader.piano.title);
			}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			// Codes ag through aq run in order down the beep entries; ab and ac come last in the
			// list, with alarm and eping.
			if (GUILayout.Button(new GUIContent(music_loader.badumm.title, music_loader.badumm.icon, music_loader.badumm.description)))
		{	
			currentTIP = music_loader.badumm.description;
			selectInstrument("ag", music_loader.badumm.icon, music_loader.badumm.title);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beep_fm.title, music_loader.beep_fm.icon, music_loader.beep_fm.description)))
		{
			currentTIP = music_loader.beep_fm.description;
			selectInstrument("ah", music_loader.beep_fm.icon, music_loader.beep_fm.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beeparca.title, music_loader.beeparca.icon, music_loader.beeparca.description)))
		{	
			currentTIP = music_loader.beeparca.description;
			selectInstrument("ai", music_loader.beeparca.icon, music_loader.beeparca.title);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beepbass.title, music_loader.beepbass.icon, music_loader.beepbass.description)))
		{
			currentTIP = music_loader.beepbass.description;
			selectInstrument("aj", music_loader.beepbass.icon, music_loader.beepbass.title);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beepdoub.title, music_loader.beepdoub.icon, music_loader.beepdoub.description)))
		{
			currentTIP = music_loader.beepdoub.description;
			selectInstrument("ak", music_loader.beepdoub.icon, music_loader.beepdoub.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beepjazz.title, music_loader.beepjazz.icon, music_loader.beepjazz.description)))
		{
			currentTIP = music_loader.beepjazz.description;
			selectInstrument("al", music_loader.beepjazz.icon, music_loader.beepjazz.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beepkind.title, music_loader.beepkind.icon, music_loader.beepkind.description))) 
		{
			currentTIP = music_loader.beepkind.description;
			selectInstrument("am", music_loader.beepkind.icon, music_loader.beepkind.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beepmult.title, music_loader.beepmult.icon, music_loader.beepmult.description))) 
		{	
			currentTIP = music_loader.beepmult.description;
			selectInstrument("an", music_loader.beepmult.icon, music_loader.beepmult.title);
		}
		 
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beeppure.title, music_loader.beeppure.icon, music_loader.beeppure.description))) 
		{
			currentTIP = music_loader.beeppure.description;
			selectInstrument("ao", music_loader.beeppure.icon, music_loader.beeppure.title);
		}
	
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beeprobo.title, music_loader.beeprobo.icon, music_loader.beeprobo.description))) 
		{
			currentTIP = music_loader.beeprobo.description;
			selectInstrument("ap", music_loader.beeprobo.icon, music_loader.beeprobo.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.beepspac.title, music_loader.beepspac.icon, music_loader.beepspac.description)))
		{
			currentTIP = music_loader.beepspac.description;
			selectInstrument("aq", music_loader.beepspac.icon, music_loader.beepspac.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			// One of the five fixed-width buttons; mixing fixed and natural widths gives rows of
			// different lengths.
			if (GUILayout.Button(new GUIContent(music_loader.scratch.title, music_loader.scratch.icon, music_loader.scratch.description), GUILayout.Width(bScaleX)))
		{	
			currentTIP = music_loader.scratch.description;
			// bd and be are codes used only in this palette.
			selectInstrument("bd", music_loader.scratch.icon, music_loader.scratch.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.snap.title, music_loader.snap.icon, music_loader.snap.description), GUILayout.Width(bScaleX))) 
		{
			currentTIP = music_loader.snap.description;
			selectInstrument("be", music_loader.snap.icon, music_loader.snap.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			// as matches oomph in synths, so both palettes select the same code.
			if (GUILayout.Button(new GUIContent(music_loader.oomph.title, music_loader.oomph.icon, music_loader.oomph.description))) 
		{
			currentTIP = music_loader.oomph.description;
			selectInstrument("as", music_loader.oomph.icon, music_loader.oomph.title);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.sonar.title, music_loader.sonar.icon, music_loader.sonar.description))) 
	{
			currentTIP = music_loader.sonar.description;
			selectInstrument("at", music_loader.sonar.icon, music_loader.sonar.title);
		}
	
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			// au, av and aw match steelyec, synthhor and tenorsax in synths and winds.
			if (GUILayout.Button(new GUIContent(music_loader.steelyec.title, music_loader.steelyec.icon, music_loader.steelyec.description))) 
	{
			currentTIP = music_loader.steelyec.description;
			selectInstrument("au", music_loader.steelyec.icon, music_loader.steelyec.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.synthhor.title, music_loader.synthhor.icon, music_loader.synthhor.description))) 
	{
			currentTIP = music_loader.synthhor.description;
			selectInstrument("av", music_loader.synthhor.icon, music_loader.synthhor.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.tenorsax.title, music_loader.tenorsax.icon, music_loader.tenorsax.description))) 
	{
			currentTIP = music_loader.tenorsax.description;
			selectInstrument("aw", music_loader.tenorsax.icon, music_loader.tenorsax.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			// The code sequence skips ax between tenorsax and towerclo.
			if (GUILayout.Button(new GUIContent(music_loader.towerclo.title, music_loader.towerclo.icon, music_loader.towerclo.description))) 
	{ 
			currentTIP = music_loader.towerclo.description;
			selectInstrument("ay", music_loader.towerclo.icon, music_loader.towerclo.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.voicehi.title, music_loader.voicehi.icon, music_loader.voicehi.description)))
		{
			currentTIP = music_loader.voicehi.description;
			selectInstrument("az", music_loader.voicehi.icon, music_loader.voicehi.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.voicewhat.title, music_loader.voicewhat.icon, music_loader.voicewhat.description), GUILayout.Width(bScaleX)))
		{
			currentTIP = music_loader.voicewhat.description;
			selectInstrument("bf", music_loader.voicewhat.icon, music_loader.voicewhat.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.whoosh.title, music_loader.whoosh.icon, music_loader.whoosh.description))) 
		{
			currentTIP = music_loader.whoosh.description;
			// ba for whoosh and bf for voicewhat are unique to this palette.
			selectInstrument("ba", music_loader.whoosh.icon, music_loader.whoosh.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.eping.title, music_loader.eping.icon, music_loader.eping.description),GUILayout.Width(bScaleX))) 
		{
			currentTIP = music_loader.eping.description;
			selectInstrument("ac", music_loader.eping.icon, music_loader.eping.title);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(music_loader.alarm.title, music_loader.alarm.icon, music_loader.alarm.description),GUILayout.Width(bScaleX))) 
		{
			currentTIP = music_loader.alarm.description;
			selectInstrument("ab", music_loader.alarm.icon, music_loader.alarm.title);
		}
		
		GUILayout.EndHorizontal();
		// Closing order mirrors the opening order; a missed End call makes Unity report a layout
		// error.
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		// Left active after the area closes; this class draws no tooltip label.
		GUI.skin = tooltip_skin;
	}

	/// <summary>
	/// Any palette writes the same static fields, so the most recent click anywhere decides the
	/// selection.
	/// </summary>
	public virtual void selectInstrument(string instru, Texture2D icon, string title)
	{
		GameObject controller = GameObject.Find("musicController");
		// GetComponent by name returns Component, hence the cast; musicController must carry
		// musicEditor for playTest.
		musicEditor editor = (musicEditor)controller.GetComponent("musicEditor");
		// Set through the type because instrument is static; the instance is only for the preview.
		musicEditor.instrument = instru;
		editor_instruments.selectedTool = icon;
		editor_instruments.selectedName = title;
		// This palette previews g4, whereas synths, winds and tool_template preview c4.
		editor.playTest("g4");
	}
}
