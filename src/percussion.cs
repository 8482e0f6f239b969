/*
 * Draws a scrollable panel of six instrument buttons, each built from a music_loader entry's
 * title, icon and description. Every GUI pass looks up the music_loader on the instrument_piano
 * object. A click records the description in currentTIP and passes a code, icon and title to
 * selectInstrument. selectInstrument stores them in static fields on musicEditor and
 * editor_instruments and has the musicController's musicEditor play "c4" as a preview.
 */
using UnityEngine;

[System.Serializable]
public class percussion : MonoBehaviour {

	public GUISkin ingame_skin;
	public GUISkin tooltip_skin;
	
	public int iScale = 25;
	public int bScaleX = 100;
	private Vector2 scrollPosition;
	/// <summary>
	/// Description of the last clicked button; it is only written on a click.
	/// </summary>
	public string currentTIP;
	
    public virtual void OnGUI () {
		
		GameObject instruments = GameObject.Find("instrument_piano"); // find the empty to store everything
		// Both lookups repeat on every GUI event; if no object named instrument_piano exists, Find
		// returns null and the GetComponent call throws.
		music_loader loader = (music_loader)instruments.GetComponent("music_loader");
		/// **********************************************************************
		GUI.skin = ingame_skin;
		GUILayout.BeginArea (new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		// BeginArea, BeginScrollView, BeginVertical and each BeginHorizontal must be closed by
		// their End calls in reverse order, or GUILayout reports a layout mismatch.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
			GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
			// ************************************************************************ perc ************************* START
			GUILayout.BeginHorizontal();
			// Unlike the other rows, this button gets no width option, so its width comes from the
			// layout and its content rather than bScaleX.
			if (GUILayout.Button(new GUIContent(loader.clap_hd.title, loader.clap_hd.icon, loader.clap_hd.description))) { currentTIP = loader.clap_hd.description; selectInstrument("af", loader.clap_hd.icon, loader.clap_hd.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.snare.title, loader.snare.icon, loader.snare.description), GUILayout.Width(bScaleX))) { currentTIP = loader.snare.description; selectInstrument("ad", loader.snare.icon, loader.snare.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.kick.title, loader.kick.icon, loader.kick.description), GUILayout.Width(bScaleX))) { currentTIP = loader.kick.description; selectInstrument("ae", loader.kick.icon, loader.kick.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.hit.title, loader.hit.icon, loader.hit.description), GUILayout.Width(bScaleX))) { currentTIP = loader.hit.description; selectInstrument("ar", loader.hit.icon, loader.hit.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.hollowdrum.title, loader.hollowdrum.icon, loader.hollowdrum.description), GUILayout.Width(bScaleX))) { currentTIP = loader.hollowdrum.description; selectInstrument("bc", loader.hollowdrum.icon, loader.hollowdrum.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.towerclo.title, loader.towerclo.icon, loader.towerclo.description), GUILayout.Width(bScaleX))) { currentTIP = loader.towerclo.description; selectInstrument("ay", loader.towerclo.icon, loader.towerclo.title); }
			GUILayout.EndHorizontal();
			// ************************************************************************ perc ************************* END
				GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		GUI.skin = tooltip_skin;
    }
	
	/// <summary>
	/// The code, icon and title are stored before playTest runs, so the preview call comes after
	/// the selection is updated.
	/// </summary>
	public virtual void selectInstrument (string instru, Texture2D icon, string title) {
		GameObject musCont = GameObject.Find("musicController"); // find the empty to store everything
		musicEditor musEdit = (musicEditor)musCont.GetComponent("musicEditor");
		musicEditor.instrument = instru;
		editor_instruments.selectedTool = icon;
		editor_instruments.selectedName = title;
		musEdit.playTest("c4");
	}
}
