/*
 * Shows the current song as comma-separated text in a centered panel and can store it in
 * PlayerPrefs under one of five rotating slots. The text is rebuilt on every GUI pass from the
 * tempo in editor_HUD and the song and bass arrays on musicEditor.
 */
using System;
using UnityEngine;

[Serializable]
public class editor_text_export : MonoBehaviour {
	[NonSerialized]
	public static string savedIDName;
	private Vector2 scrollPosition;
	public float areaWidth = 600;
	public float areaHeight = 500;
	public GUISkin menuSkin;
	public virtual void OnGUI() {
		// Layout: title, tempo, song entries, the marker Line2, then bass entries; a slider value
		// of 3 writes the tempo as 7.
		string text_to_write = "Song Title,";
		text_to_write += (10 - editor_HUD.sliderTempo) + ",";
		text_to_write += musicEditor.currentSong.join(",");
		text_to_write += ",Line2,";
		text_to_write += musicEditor.currentBass.join(",");
		GUI.skin = menuSkin;
		float x = Screen.width * 0.5f - areaWidth * 0.5f;
		float y = Screen.height * 0.5f - areaHeight * 0.5f;
		GUI.Label(new Rect(x, y, areaWidth, areaHeight), string.Empty);
		GUILayout.BeginArea(new Rect(x, y, areaWidth, areaHeight));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(600), GUILayout.Height(150));
		GUILayout.TextArea(text_to_write);
		GUILayout.EndScrollView();
		GUILayout.EndHorizontal();
		GUILayout.Label(string.Empty);
		if(GUILayout.Button("Close")) {
			musicEditor.hasMenu = false;
			gameObject.active = false;
		}
		// Shows the slot name from the last Save; editor_HUD empties it each time it opens this
		// panel.
		GUILayout.Label(savedIDName);
		if(GUILayout.Button("Save")) {
			int idToSave = 0;
			string tempIDToSave = string.Empty;
			savedIDName = string.Empty;
			Debug.Log("KEY lastIDSaved = " + PlayerPrefs.GetInt("lastIDSaved"));
			// Slots cycle from 1 to 5: with no counter the save goes to 1, a counter of 5 wraps to
			// 1, and any other value adds 1, so a sixth save overwrites slot 1.
			if(PlayerPrefs.HasKey("lastIDSaved")) {
				if(PlayerPrefs.GetInt("lastIDSaved") == 5) {
					idToSave = 1;
				}
				else {
					idToSave = PlayerPrefs.GetInt("lastIDSaved");
					idToSave++;
				}
				PlayerPrefs.SetInt("lastIDSaved" , idToSave);
			}
			else {
				idToSave = 1;
				PlayerPrefs.SetInt("lastIDSaved" , idToSave);
			}
			Debug.Log("idToSave : " + idToSave);
			tempIDToSave = "savedID " + idToSave;
			savedIDName = tempIDToSave;
			PlayerPrefs.SetString(tempIDToSave , text_to_write);
			Debug.Log("saved ID = " + tempIDToSave + " Data : " + PlayerPrefs.GetString(tempIDToSave));
		}
		GUILayout.Label(string.Empty);
		// Removes the five slots and the counter, so the next Save starts again at slot 1.
		if(GUILayout.Button("Delete ALL")) {
			PlayerPrefs.DeleteKey("savedID 1");
			PlayerPrefs.DeleteKey("savedID 2");
			PlayerPrefs.DeleteKey("savedID 3");
			PlayerPrefs.DeleteKey("savedID 4");
			PlayerPrefs.DeleteKey("savedID 5");
			PlayerPrefs.DeleteKey("lastIDSaved");
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
}
