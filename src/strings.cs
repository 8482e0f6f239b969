/*
 * Draws a scrollable list of three instrument buttons built from music_loader entries' titles,
 * icons and descriptions. Each GUI pass looks up the music_loader on the instrument_piano object.
 * A click saves the description in currentTIP and passes the entry's code, icon and title to
 * selectInstrument. selectInstrument writes them into static fields on musicEditor and
 * editor_instruments, then has the musicController's musicEditor play "c4".
 */
using UnityEngine;

[System.Serializable]
public class strings : MonoBehaviour {

	public GUISkin ingame_skin;
	public GUISkin tooltip_skin;
	
	public int iScale = 25;
	public int bScaleX = 100;
	private Vector2 scrollPosition;
	/// <summary>
	/// Description of the most recently clicked button; it is untouched until a click.
	/// </summary>
	public string currentTIP;
	
    public virtual void OnGUI () {
		
		GameObject instruments = GameObject.Find("instrument_piano"); // find the empty to store everything
		music_loader loader = (music_loader)instruments.GetComponent("music_loader");
		/// **********************************************************************
		GUI.skin = ingame_skin;
		GUILayout.BeginArea (new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		// The offset returned here is stored back so scrolling persists across passes; the
		// vertical bar is always shown.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
			GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
			// ************************************************************************ strings ************************* START
			GUILayout.BeginHorizontal();
			// Each button's description doubles as its tooltip through the third GUIContent
			// argument.
			if (GUILayout.Button(new GUIContent(loader.steelg.title, loader.steelg.icon, loader.steelg.description), GUILayout.Width(bScaleX))) { currentTIP = loader.steelg.description; selectInstrument("bq", loader.steelg.icon, loader.steelg.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.heavyg.title, loader.heavyg.icon, loader.heavyg.description), GUILayout.Width(bScaleX))) { currentTIP = loader.heavyg.description; selectInstrument("bp", loader.heavyg.icon, loader.heavyg.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.basslap.title, loader.basslap.icon, loader.basslap.description), GUILayout.Width(bScaleX))) { currentTIP = loader.basslap.description; selectInstrument("bo", loader.basslap.icon, loader.basslap.title); }
			GUILayout.EndHorizontal();
			// ************************************************************************ strings ************************* END
				GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		GUI.skin = tooltip_skin;
    }
	
	/// <summary>
	/// The selection is written to the static fields before playTest is called, so the preview call
	/// follows the updated choice.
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
