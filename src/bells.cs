/*
 * Draws a scrollable panel holding one instrument button and a tooltip line. On every GUI pass,
 * OnGUI fetches the music_loader from the instrument_piano object for the button's title and icon.
 * Clicking hands a code, icon and title to selectInstrument, which stores them in static fields on
 * musicEditor and editor_instruments. It then asks the musicController's musicEditor to play "c4".
 */
using UnityEngine;

[System.Serializable]
public class bells : MonoBehaviour {

	public GUISkin ingame_skin;
	public GUISkin tooltip_skin;
	
	public int iScale = 25;
	public int bScaleX = 100;
	/// <summary>
	/// Written back from BeginScrollView each pass so the scroll offset survives between frames.
	/// </summary>
	private Vector2 scrollPosition;
	
    public virtual void OnGUI () {
		
		GameObject instruments = GameObject.Find("instrument_piano"); // find the empty to store everything
		music_loader loader = (music_loader)instruments.GetComponent("music_loader");
		/// **********************************************************************
		GUI.skin = ingame_skin;
		GUILayout.BeginArea (new Rect(editor_HUD.toolHudX, editor_HUD.toolHudY, editor_HUD.toolHudWidth, editor_HUD.toolHudHeight));
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(editor_HUD.toolScrollWidth), GUILayout.Height(editor_HUD.toolScrollHeight));
			GUILayout.BeginVertical(GUILayout.MinWidth(editor_HUD.toolHudVertical));
			// ************************************************************************ bells ************************* START
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(loader.piano.title, loader.piano.icon, "helpme"), GUILayout.Width(bScaleX))) { selectInstrument("aa", loader.piano.icon, loader.piano.title); }
			GUILayout.EndHorizontal();
			// ************************************************************************ bells ************************* END
				GUILayout.EndVertical();
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		GUI.skin = tooltip_skin;
        // Placed after EndArea because GUI.tooltip only holds the hovered control's tooltip once
        // those controls have been drawn in this pass.
        GUI.Label(new Rect( editor_HUD.tooltipX, editor_HUD.tooltipY, editor_HUD.tooltipWidth, editor_HUD.tooltipHeight ), GUI.tooltip);
    }
	
	public virtual void selectInstrument (string instru, Texture2D icon, string title) {
		GameObject musCont = GameObject.Find("musicController"); // find the empty to store everything
		musicEditor musEdit = (musicEditor)musCont.GetComponent("musicEditor");
		musicEditor.instrument = instru;
		editor_instruments.selectedTool = icon;
		editor_instruments.selectedName = title;
		musEdit.playTest("c4");
	}
}
