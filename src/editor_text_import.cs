/*
 * Shows a centred menu of up to five saved songs stored in PlayerPrefs under "savedID 1" to
 * "savedID 5". Picking one hands its text to musicEditor and starts a fade, while Close only
 * dismisses the menu. Both paths clear musicEditor.hasMenu and deactivate this object. dataImport
 * parses the comma-separated importData field into a title, a tempo and two note collections on
 * musicEditor.
 */
using UnityEngine;

[System.Serializable]
public class editor_text_import: MonoBehaviour {

	public string importData  = "Paste Text Here";
	private Vector2 scrollPosition;
	public GUISkin menuSkin;
	
    public virtual void OnGUI () {
		string importData2 = null;
		float menuWidth = 600;
		float menuHeight = 500;
		
		GameObject musicCon  = GameObject.Find("musicController");
		musicEditor musEdit = (musicEditor)musicCon.GetComponent("musicEditor");
		
		// info
		importData2 += ((10-editor_HUD.sliderTempo)).ToString() + ",";
		
		GUI.skin = menuSkin;
		// Centres the 600 by 500 menu; on a 1280 by 720 screen x is 340 and y is 110.
		float x = Screen.width * 0.5f - menuWidth * 0.5f;
		float y = Screen.height * 0.5f - menuHeight * 0.5f;
		GUI.Label(new Rect(x, y, menuWidth, menuHeight ), "");
		
		GUILayout.BeginArea(new Rect (x, y, menuWidth, menuHeight ));
		GUILayout.BeginVertical();
		
		bool hasData = false;
		
		GUILayout.Label("");
		
		// ****************** GET SAVE 1
		if(PlayerPrefs.HasKey("savedID 1")){ hasData = true;
			if (GUILayout.Button("savedID 1")){
				// The saved text and fadeToImport are set before fadeOut runs. Deactivating the
				// object stops later OnGUI calls, but the rest of this pass still draws.
				musicEditor.importData = PlayerPrefs.GetString("savedID 1"); 
				musEdit.fadeToImport = true;
					musEdit.fadeOut();
				musicEditor.hasMenu = false;
				this.gameObject.active = false;
				}}
		// ****************** GET SAVE 2
		if(PlayerPrefs.HasKey("savedID 2")){ hasData = true;
			if (GUILayout.Button("savedID 2")){
				musicEditor.importData = PlayerPrefs.GetString("savedID 2"); 
				musEdit.fadeToImport = true;
					musEdit.fadeOut();
				musicEditor.hasMenu = false;
				this.gameObject.active = false;
				}}
		// ****************** GET SAVE 3
		if(PlayerPrefs.HasKey("savedID 3")){ hasData = true;
			if (GUILayout.Button("savedID 3")){
				musicEditor.importData = PlayerPrefs.GetString("savedID 3"); 
				musEdit.fadeToImport = true;
					musEdit.fadeOut();
				musicEditor.hasMenu = false;
				this.gameObject.active = false;
				}}
		// ****************** GET SAVE 4
		if(PlayerPrefs.HasKey("savedID 4")){ hasData = true;
			if (GUILayout.Button("savedID 4")){
				musicEditor.importData = PlayerPrefs.GetString("savedID 4"); 
				musEdit.fadeToImport = true;
					musEdit.fadeOut();
				musicEditor.hasMenu = false;
				this.gameObject.active = false;
				}}
		// ****************** GET SAVE 5
		if(PlayerPrefs.HasKey("savedID 5")){ hasData = true;
			if (GUILayout.Button("savedID 5")){
				musicEditor.importData = PlayerPrefs.GetString("savedID 5"); 
				musEdit.fadeToImport = true;
					musEdit.fadeOut();
				musicEditor.hasMenu = false;
				this.gameObject.active = false;
				}}
		
		
		
		if(hasData == true){GUILayout.Label("");}
		else{ GUILayout.Label("");
			GUILayout.Label("No Found Saved Data");}
		if (GUILayout.Button("Close")){
			musicEditor.hasMenu = false;
			this.gameObject.active = false;
			}
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
    }
	
    public virtual void dataImport () {
		bool isNote = true;
		
		// Splits on the comma character; with fewer than two fields the indexing below throws. For
		// "Tune,6,c4,d4,Line2,e3" the title is "Tune", the tempo "6", c4 and d4 go to songNote and
		// e3 to songBass.
		string[] songData = importData.Split(","[0]);
		int i = songData.Length;
		
		bool secondSection = false;
		
		musicEditor.songTitle = songData[0];
		musicEditor.songTempo = songData[1];
		
		for (int e = 2; e < i; e++) {
			string note = songData[e];
			// move to other group line 2 of each
			if(note != "Line2"){
				// line 1
				if(secondSection == false){ musicEditor.songNote.Push(note); }
				// line2
				else if(secondSection == isNote){
					musicEditor.songBass.Push(note);
				}
			}
			else if(note == "Line2"){ secondSection = true; }		
		}
		
		musicEditor.currentSong = musicEditor.songNote;
		musicEditor.currentBass = musicEditor.songBass;

    }

}
