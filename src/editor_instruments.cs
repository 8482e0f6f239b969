/*
 * Shows the selected instrument's icon in the top-right corner; selectInstrument changes the
 * selection through static fields and plays a test note.
 */
using System;
using UnityEngine;

[Serializable]
public class editor_instruments : MonoBehaviour {
	[NonSerialized]
	public static Texture2D selectedTool;
	[NonSerialized]
	public static string selectedName;
	public GUISkin ingame_skin;
	public GUISkin[] ingame_skin_IDX;
	public int iScale = 25;
	private Vector2 scrollPosition;
	public Rect instrumentTIPRect;
	public int skinIDX;
	/// <summary>
	/// Widths 800, 854, 1024 and 1280 pick skins 0 to 3; any other width falls back to skin 2.
	/// </summary>
	public virtual void Start() {
		if(Screen.width == 800) {
			skinIDX = 0;
		}
		else {
			if(Screen.width == 854) {
				skinIDX = 1;
			}
			else {
				if(Screen.width == 1024) {
					skinIDX = 2;
				}
				else {
					if(Screen.width == 1280) {
						skinIDX = 3;
					}
					else {
						skinIDX = 2;
					}
				}
			}
		}
		ingame_skin = ingame_skin_IDX[skinIDX];
	}
	
	public virtual void OnGUI() {
		GameObject instrumenti = GameObject.Find("instrument_piano");
		Component scriptInstrumenti = instrumenti.GetComponent("music_loader");
		float tipPercentage = 0.15f;
		float tipScreenX = Screen.width;
		float tipX = tipScreenX * tipPercentage;
		int tipScreenY = Screen.height;
		GUI.skin = ingame_skin;
		// The area spans the right 15% of the screen and the top 150 pixels, just above where
		// editor_fade draws its overlay.
		GUILayout.BeginArea(new Rect(tipScreenX - tipX, 0, tipX, 150));
		GUILayout.Label(selectedTool, GUILayout.Width(100), GUILayout.Height(100));
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// The controller's static instrument is set before b3 is requested, so the test note is played
	/// after the new instrument is in place.
	/// </summary>
	public virtual void selectInstrument(string instru, Texture2D icon, string title) {
		GameObject controller = GameObject.Find("musicController");
		musicEditor _musicEditor = (musicEditor)controller.GetComponent("musicEditor");
		musicEditor.instrument = instru;
		selectedTool = icon;
		selectedName = title;
		_musicEditor.playTest("b3");
	}
	
}
