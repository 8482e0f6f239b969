/*
 * Draws a scrollable list of four instrument buttons, each built from a music_loader entry's
 * title, icon and description. OnGUI looks up the music_loader on the instrument_piano object
 * every GUI pass. A click stores the entry's description in currentTIP and passes its code, icon
 * and title to selectInstrument. selectInstrument writes those into static fields on musicEditor
 * and editor_instruments, then has the musicController's musicEditor play "c4" as a preview.
 */
using UnityEngine;

[System.Serializable]
public class chiptune : MonoBehaviour {

	public GUISkin ingame_skin;
	public GUISkin tooltip_skin;
	
	public int iScale = 25;
	public int bScaleX = 100;
	private Vector2 scrollPosition;
	/// <summary>
	/// Holds the description of the most recently clicked button and is only written on a click.
	/// </summary>
	public string currentTIP;
	
    public virtual void OnGUI () {
		
		GameObject instruments = GameObject.Find("instrument_piano"); // find the empty to store everything
		music_loader loader = (music_loader)instruments.GetComponent("music_loader");
		/// **********************************************************************
		GUI.skin = ingame_skin;
		GUILayout.BeginArea (new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		// The returned offset is stored back so scroll state lasts between passes; the vertical
		// scrollbar is always shown, the horizontal one only when needed.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
			GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
			// ************************************************************************ chiptune ************************* START
			GUILayout.BeginHorizontal();
			// The description is also passed as the third GUIContent argument, which makes it the
			// button's tooltip.
			if (GUILayout.Button(new GUIContent(loader.chiphat.title, loader.chiphat.icon, loader.chiphat.description), GUILayout.Width(bScaleX))) { currentTIP = loader.chiphat.description; selectInstrument("bs", loader.chiphat.icon, loader.chiphat.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.chipk.title, loader.chipk.icon, loader.chipk.description), GUILayout.Width(bScaleX))) { currentTIP = loader.chipk.description; selectInstrument("bt", loader.chipk.icon, loader.chipk.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.gboy.title, loader.gboy.icon, loader.gboy.description), GUILayout.Width(bScaleX))) { currentTIP = loader.gboy.description; selectInstrument("bv", loader.gboy.icon, loader.gboy.title); }
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.triforce.title, loader.triforce.icon, loader.triforce.description), GUILayout.Width(bScaleX))) { currentTIP = loader.triforce.description; selectInstrument("bw", loader.triforce.icon, loader.triforce.title); }
			GUILayout.EndHorizontal();
			// ************************************************************************ chiptune ************************* END
				GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		GUI.skin = tooltip_skin;
    }
	
	/// <summary>
	/// The static fields are set before playTest is called, so the preview call happens after the
	/// new selection is stored.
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
