/*
 * Runs a two-staff note editor in Unity. The treble and bass tracks are each held as a flat array
 * of slot strings, and only the current line and its neighbours are built as scene objects, which
 * later code finds again by name. Start builds the first line and the playback meters. Update
 * turns key presses into line moves and playback, and turns a held mouse button into raycasts onto
 * note keys. Jumps of more than one line, imports and clears go through a full-screen fade drawn
 * in OnGUI, and Update finishes them only once the fade is fully opaque. playSong steps through
 * the slots on a timer, placing the meters and setting static fields that name the note and sound
 * to play.
 */
using UnityEngine;

/// <summary>
/// Each slot string holds one or more four-character members joined by '+': a two-character key
/// such as c4, then a two-character instrument code. A rest is "rraa", and "c4aa+e4ab" is two notes
/// in one slot. Scene objects carry their place in their name: "{line}board" and "{line}bassboard"
/// for staffs, "n_{slot}" and "b_{slot}" for slot blocks, and "n{slot}{key}" or "b{slot}{key}" for
/// note markers. Code that creates and code that destroys objects must build the same names.
/// </summary>
public class musicEditor : MonoBehaviour
{
	/// <summary>
	/// While true, Update ignores the mouse button entirely, so no raycast edits notes; a completed
	/// clear-all sets it back to false.
	/// </summary>
	static public bool hasMenu = false;
	/// <summary>
	/// Set by fadeOut and cleared by fadeIn, not by the alpha reaching zero; while set, the arrow
	/// keys, space and newLineButton do nothing.
	/// </summary>
	static public bool isFading = false;
	
	public virtual void OnGUI()
	{
		// alpha climbs toward 1 when fadeDir is 1 and falls toward 0 when it is -1; at fadeSpeed
		// 0.3 a full fade takes about 3.3 seconds, at 0.8 about 1.25. Clamping lets Update test
		// alpha == 1 exactly.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;	
		alpha = Mathf.Clamp01(alpha);
		
		Color fadeColor = GUI.color;
		fadeColor.a = alpha;
		
		GUI.color = fadeColor;
		// A very negative depth keeps the overlay on top of other OnGUI drawing.
		GUI.depth = drawDepth;
		
		// Drawn every frame, even at alpha 0, over the whole screen with the tint set above.
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	
	
	
	
	/// <summary>
	/// Starts the overlay clearing; isFading drops at once, so input is accepted again while the
	/// overlay is still visible.
	/// </summary>
	public virtual void fadeIn()
	{
		fadeDir = -1;
		isFading = false;
		Debug.Log("Fade Finish!!");
		
	}
	
	/// <summary>
	/// Starts the overlay darkening; Update runs the pending job (fadeToMove, fadeToImport or
	/// fadeToClear) once alpha reaches 1, and each of those jobs ends in fadeIn.
	/// </summary>
	public virtual void fadeOut()
	{		
		fadeDir = 1;
		isFading = true;
	}
	
	
	
	
	
	/// <summary>
	/// Counts frames of a held left button: 0 when released, 1 on the first held frame and 2 after
	/// that, so the first frame of a press can be told apart.
	/// </summary>
	static public int firstClick = 0;
	/// <summary>
	/// When hasEraseTool is set, Update turns hasEraser on each frame; hasEraser also turns on
	/// after a click removes a note, and it is cleared when the button is released.
	/// </summary>
	static public bool hasEraseTool = false;
	static public bool hasEraser = false;

	public virtual void Start()
	{
		// Caps the frame rate at 60 frames per second.
		Application.targetFrameRate = 60;

		createLine();
		createBassLine();
		createMeter();
		
		// Starting at alpha 1 and fading in makes the scene appear from a fully covered screen.
		alpha = 1;
		fadeIn();
		


	}
	
	public virtual void Update()
	{
		// Each deferred job waits for a fully opaque overlay so the rebuild stays hidden; only one
		// job runs per frame, in this priority order.
		if(fadeToMove && alpha == 1)
		{
			refreshObjects();
			fadeToMove = false;
		}
		else if(fadeToImport && alpha == 1)
		{
			// An import takes two frames: importClear destroys the shown lines, empties the data
			// and sets importStep to 1, then on the next frame importSong loads and rebuilds and
			// sets it back to 0.
			if(importStep == 0)
			{
				importClear();
			}
			else if(importStep == 1)
			{
				importSong();
				fadeToImport = false;
			}
		}
		else if(fadeToClear && alpha == 1)
		{
			userClearAll();
			fadeToClear = false;
			hasMenu = false;
		}
		
		// Up goes to the line with the smaller index, which sits higher on screen while
		// line_gapping is negative.
		if(Input.GetKeyDown("up") && !isFading)
		{
			moveToLine(currentLine - 1);
		}
		
		if(Input.GetKeyDown("down") && !isFading)
		{
			moveToLine(currentLine + 1);
		}
		
		// Playback toggles on key release, not key press. Starting sets music_loader.cutOff and
		// calls playSong from the current songNumber. Stopping only clears songIsPlaying, and the
		// step that is already scheduled then decides in playSong whether to keep or reset the
		// cursor.
		if(Input.GetKeyUp("space") && !isFading)
		{
			if(!songIsPlaying)
			{
				music_loader.cutOff = true;
				songIsPlaying = true;
				playSong();
			}
			else if(songIsPlaying == true)
			{
				songIsPlaying = false;
			}
		}
		
		// While the button is held, a ray is cast every frame, not only on the press.
		if(Input.GetMouseButton(0) && !hasMenu)
		{
			if(firstClick == 1)
			{
				firstClick = 2;
			}
			else if(firstClick == 0)
			{
				firstClick = 1;
			}
			
			shootMouseRay();
		}
		else
		{
			// Releasing the button ends any erase stroke; the check below turns hasEraser back on
			// if the erase tool is still selected.
			firstClick = 0;
			hasEraser = false;
		}
		
		if(hasEraseTool)
		{
			hasEraser = true;
		}
	}
	
	static public bool mouseDown = false;
	/// <summary>
	/// Staff width in world units, split evenly into bars_perLine bars.
	/// </summary>
	public float backboard_length;
	public float backboard_height = 10f;
	public float backboard_x;
	public float backboard_y;
	/// <summary>
	/// Bars are placed this far below their staff's Y, and playSong raises the meters by the same
	/// amount above a slot block's position.
	/// </summary>
	public float bar_offset_Y;
	

	public float line_gapping = -30;
	/// <summary>
	/// The bass staff sits this far below the treble staff of the same line.
	/// </summary>
	public float trebleBass_gap = 15;
	

	
	//the following variables are for music data interpreting.	
	public GameObject backboard;// staff
	public GameObject bars; 
	
	/// <summary>
	/// Prefabs instantiated once per slot; each must carry a noteEditor component, whose noteNumber
	/// is set to the slot index, and children named after the keys.
	/// </summary>
	public GameObject noteSection; // note block
	public GameObject bassSection; 
	
	/// <summary>
	/// Set by a jump of more than one line; Update then calls refreshObjects once the overlay is
	/// opaque.
	/// </summary>
	bool fadeToMove;
	/// <summary>
	/// Public flags; when one is set and the overlay is opaque, Update runs the import or the
	/// clear-all.
	/// </summary>
	public bool fadeToImport;
	public bool fadeToClear;
	
	/// <summary>
	/// Moved to x 25, z -15, with Y taken from the current line, whenever the view snaps.
	/// </summary>
	public GameObject currentCam; // camera
	public GameObject noteObj; // stores a check box for toggling a note during editing. 
	
	/// <summary>
	/// bars_perLine × notes_perBar slots make one line. The code that appends rest lines or derives
	/// a line from a slot number uses 16, so the two values need to multiply to 16.
	/// </summary>
	public int bars_perLine;
	public int notes_perBar;
	
	public GameObject musicMeter; // movable object shows pointer during playback.
	
	//we use these materials to color a note by its key
	//Change colors
	public Material noteA;
	public Material noteB;
	public Material noteC;
	public Material noteD;
	public Material noteE;
	public Material noteF;
	public Material noteG;
	public Material noteBlank;
	
	/// <summary>
	/// Playback cursor: the slot playSong plays next; movePlayMeter can also set it.
	/// </summary>
	int songNumber = 0;
	float note_gapping;
	float bar_gapping;
	
	
	//for play, pause, loop, stop
	static public bool songIsPlaying = false;
	/// <summary>
	/// Checked by playSong at the end of the song to restart from slot 0 after one second.
	/// </summary>
	static public bool hasLoop = false;
	/// <summary>
	/// When set, stopping keeps songNumber, so the next start resumes from the same slot.
	/// </summary>
	static public bool hasPause = false;
	
	//the number of control lines
	static public int totalLines = 0;
	int totalBassLines = 0;	
	
	/// <summary>
	/// 0 means the next import frame clears, and 1 means it loads.
	/// </summary>
	int importStep = 0;
	/// <summary>
	/// Comma-separated import text read by dataImport.
	/// </summary>
	static public string importData;
	static public string songTitle;
	static public string songTempo;
	bool hasError = false;
	
	/// <summary>
	/// Live treble data, one string per slot. currentBass is the bass counterpart and should stay
	/// the same length, since both are indexed by the same slot number.
	/// </summary>
	static public UnityScript.Lang.Array currentSong = new UnityScript.Lang.Array();
	static public UnityScript.Lang.Array currentBass = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Members of the slot that playSong last played, split on '+'; noteArrayLength and
	/// bassArrayLength give their counts.
	/// </summary>
	static public UnityScript.Lang.Array noteArray = new UnityScript.Lang.Array();
	static public UnityScript.Lang.Array bassArray = new UnityScript.Lang.Array();
	
	bool songIsLoading = false;
	
	/// <summary>
	/// Two-character instrument code appended to keys written by writeNote, writeBass and playTest;
	/// the default "aa" maps to the piano icon in findTextureSet.
	/// </summary>
	static public string instrument = "aa";
	static public string tool = "sound";
	static public string currentNoteLine;
	
	/// <summary>
	/// Raised by playSong and playTest respectively, with myNote and noteSound (and myBass and
	/// bassSound) filled in; nothing in this class clears them.
	/// </summary>
	static public bool instrumentHasPlay = false;
	static public bool instrumentHasTest = false;

	/// <summary>
	/// Seconds between playback steps, recomputed from the HUD slider at each step.
	/// </summary>
	static public float tempoSpeed = 0.3f;
	
	static public string myNote;
	static public string myBass;
	static public string noteSound;
	static public string bassSound;
	
	static public int noteArrayLength;
	static public int bassArrayLength;
	
	/// <summary>
	/// Read positions into songNote and songBass while songIsLoading is set; clearAllData resets
	/// them.
	/// </summary>
	int noteCount = 0;
	int bassCount = 0;
	/// <summary>
	/// Slot count that playSong treats as the end of the song.
	/// </summary>
	int currentLength = 0;
	static public int currentLine = 0;
	/// <summary>
	/// The line shown before a multi-line jump; refreshObjects destroys it after the fade.
	/// </summary>
	int lastLine;
	int playLine;
	
	//the song we are importing: 
	static public UnityScript.Lang.Array songNote = new UnityScript.Lang.Array();
	static public UnityScript.Lang.Array songBass = new UnityScript.Lang.Array();
	
	
	//for fading objects
	
	public float fadeSpeed = 0.3f;
	public Texture2D fadeOutTexture;	
	int drawDepth = -1000;
	float alpha = 1.0f;
	int fadeDir = -1;//1 = screen is black
	




	
	/// <summary>
	/// Colours a key object by its letter. Octaves 3 and 4 share a material, so "a3" and "a4" both
	/// give noteA; any other key, including the rest key "rr", gets noteBlank.
	/// </summary>
	public virtual Material noteColor(string objectName)
	{
		Material tempMat = null;
		
		switch(objectName)
		{
			case "a4":tempMat = noteA;break;
			case "b4":tempMat = noteB;break;
			case "c4":tempMat = noteC;break;
			case "d4":tempMat = noteD;break;
			case "e4":tempMat = noteE;break;
			case "f4":tempMat = noteF;break;
			case "g4":tempMat = noteG;break;
			
			case "a3":tempMat = noteA;break;
			case "b3":tempMat = noteB;break;
			case "c3":tempMat = noteC;break;
			case "d3":tempMat = noteD;break;
			case "e3":tempMat = noteE;break;
			case "f3":tempMat = noteF;break;
			case "g3":tempMat = noteG;break;
			
			default:tempMat = noteBlank;break;
		}
		
		return tempMat;
	}
	
	
	
	/// <summary>
	/// Removes every scene object of one line, treble and bass: both staffs, the bars, the slot
	/// blocks and the note markers, all found by the names the build methods give them. Lines
	/// outside 0..totalLines-1 are logged and ignored, so callers may pass currentLine - 1 or
	/// currentLine + 1 at the edges. The data arrays are only read, not changed.
	/// </summary>
	public virtual void destroyDataBlock(int lineNumber)
	{	
		if(lineNumber < 0 || lineNumber >= totalLines)
		{
			Debug.Log("The following line does not exist Line: " + lineNumber + " within lines 0 - " + totalLines);
			return;
		}
		
		GameObject noteDestructor = null;
		GameObject barDestructor = null;
		int dBlockStart = lineNumber * bars_perLine * notes_perBar;
		int dBlockEnd = (lineNumber + 1) * bars_perLine * notes_perBar;
		
		
		noteDestructor = GameObject.Find(lineNumber + "board");
		
		
		if(noteDestructor)
		{
			Destroy(noteDestructor.gameObject);
		}
		
		
		noteDestructor = GameObject.Find(lineNumber + "bassboard");
		
		if(noteDestructor)
		{
			Destroy(noteDestructor.gameObject);
		}
		
		for(int i = 0; i < bars_perLine; i++)
		{
			
			barDestructor = GameObject.Find(lineNumber + (i + "bar"));
			if(barDestructor)
			{
				Destroy(barDestructor.gameObject);
			}
			
			barDestructor = GameObject.Find(lineNumber + (i + "bassbar"));
			if(barDestructor)
			{
				Destroy(barDestructor.gameObject);
			}
					
		}		
		
		for(int addDes = dBlockStart; addDes < dBlockEnd; addDes++)
		{
			GameObject addDestruct = null;
			
			addDestruct = GameObject.Find("n_" + addDes);
			
			if(addDestruct)
			{
				Destroy(addDestruct.gameObject);
			}
			
			addDestruct = GameObject.Find("b_" + addDes);
			
			if(addDestruct)
			{
				Destroy(addDestruct.gameObject);
			}
			
			// Marker names come from the data, so the slot's members are split to learn which keys
			// have markers.
			string nblock = (string)currentSong[addDes];
			string bblock = (string)currentBass[addDes];
			
			UnityScript.Lang.Array newBlock = new UnityScript.Lang.Array();
			int newBlockLength = 0;
			
			UnityScript.Lang.Array newBBlock = new UnityScript.Lang.Array();
			int newBBlockLength = 0;
			
			// A single member is exactly four characters; anything longer is split on '+', so
			// "c4aa+e4ab" gives c4aa and e4ab.
			if(nblock.Length > 4)
			{
				newBlock = nblock.Split('+');
				newBlockLength = newBlock.length;
			}
			
			else
			{
				newBlock.Push(nblock);
				newBlockLength = newBlock.length;
			}
			
			if(bblock.Length > 4)
			{
				newBBlock = bblock.Split('+');
				newBBlockLength = newBBlock.length;
			}
			
			else
			{
				newBBlock.Push(bblock);
				newBBlockLength = newBBlock.length;
			}
			
			for(int n = 0; n < newBlockLength; n++)
			{
				// Rests have no marker; every other member names one made of n, the slot and the
				// key, such as n35c4.
				if ((string)newBlock[n] != "rraa") {
					string noteKeyPick = ((string)newBlock[n]).Substring(0, 2);
					
						GameObject notePick = null; 
						notePick = GameObject.Find("n" + addDes + noteKeyPick);
						
						if(notePick != null)  {
							Destroy(notePick.gameObject);
						}			
					
				}
			}
			
			for(int m = 0; m < newBBlockLength; m++)
			{
				if ((string)newBBlock[m] != "rraa") {
					string bassKeyPick = ((string)newBBlock[m]).Substring(0, 2);
					
						GameObject bassPick = null;
						bassPick = GameObject.Find("b" + addDes + bassKeyPick);
						if(bassPick != null) {
							Destroy(bassPick.gameObject);
						}
					
				}
			}
			
		}
	}
	
	
	
	
	/// <summary>
	/// Resets all song data and counters but destroys no scene objects; callers remove the shown
	/// lines with destroyDataBlock first.
	/// </summary>
	public virtual void clearAllData()
	{
		currentSong.Clear();
		currentBass.Clear();
		songNote.Clear();
		songBass.Clear();
		
		totalLines = 0;
		totalBassLines = 0;
		currentLength = 0;
		songNumber = 0;
		noteCount = 0;
		bassCount = 0;
		songTitle = string.Empty;
		hasError = false;
	}
	
	
	
	
	
	
	public virtual void deleteRow()
	{
		int target1 = 0;
		int target2 = 0;
		
		for(int i = target1; i <= target2; i++)
		{
			currentSong.RemoveAt(i);
			currentBass.RemoveAt(i);
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Parses importData: field 0 is the title, field 1 the tempo, then treble slot strings up to a
	/// "Line2" marker, then bass slot strings. For "Song,3,c4aa,rraa,Line2,a3ab", songNote gets
	/// c4aa and rraa and songBass gets a3ab. It appends to songNote and songBass, so clearAllData
	/// must run first, as importClear does.
	/// </summary>
	public virtual void dataImport()
	{
		string[] songData = importData.Split(',');
		int data_length = songData.Length;
		
		bool hasBass = false;
		
		
		songTitle = songData[0];
		songTempo = songData[1];
		
		for(int i = 2; i < data_length; i++)
		{
			string temp = songData[i];
			
			if(temp != "Line2")
			{
				if(hasBass == false)
				{
					songNote.Push(temp);	
				}
				else if(hasBass == true)
				{
					songBass.Push(temp);	
				}
			}
			else if(temp == "Line2")
			{
				hasBass = true;	
			}
		}
		
		if(!hasError)
		{		
			// currentSong and songNote now refer to the same array, so later edits through one
			// show in the other; the same holds for the bass pair.
			currentSong = songNote;
			currentBass = songBass;
			
			currentLength = currentSong.length;		
		}
		else
		{
			Debug.Log("An error Has Occured with Data Import!");
			// On error, one blank treble line of rests is appended.
			insertBlankData();
		}
		
	}
	
	
	
	
	
	public virtual void userClearAll()
	{
		destroyDataBlock(currentLine);
		destroyDataBlock(currentLine - 1);
		destroyDataBlock(currentLine + 1);
		
		clearAllData();
		
		currentLine = 0;
		
		createLine();
		createBassLine();
		
		float camShowY = currentLine * line_gapping - 15;
		
		currentCam.gameObject.transform.position = new Vector3(25, camShowY, -15);
		
		fadeIn();
	}
	
	
	public virtual void importClear()
	{
		destroyDataBlock(currentLine);
		destroyDataBlock(currentLine - 1);
		destroyDataBlock(currentLine + 1);
		
		clearAllData();
		importStep = 1;
	}
	
	public virtual void importSong()
	{
		dataImport();
		
		// This assumes 16 slots per line, which matches createLine adding 16 rests to each
		// data-only line. A last partial line counts, and is filled with rests.
		totalLines = (int)Mathf.Ceil(currentSong.length / 16f);
		totalBassLines = totalLines;
		
		// Both tracks are padded to whole lines with rests; 20 treble slots give 2 lines, so 12
		// rests are added to reach 32.
		while(currentSong.length < totalLines * 16)
		{
			currentSong.Push("rraa");
		}
		while(currentBass.length < totalLines * 16)
		{
			currentBass.Push("rraa");
		}
		currentLength = currentSong.length;
		
		currentLine = 0;
		
		reCreateLine(currentLine);
		reCreateBassLine(currentLine);
		
		reCreateLine(currentLine + 1);
		reCreateBassLine(currentLine + 1);
		
		float camShowY = currentLine * line_gapping - 15;
		
		currentCam.gameObject.transform.position = new Vector3(25, camShowY, -15);
		
		fadeIn();
		
		importStep = 0;
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Places a note marker for every non-rest member of songNote and songBass, at the position of
	/// the matching key child under the root slot blocks "n_{slot}" and "b_{slot}". Every slot
	/// needs its blocks in the scene, and songBass must be at least as long as songNote, since each
	/// index is used in both.
	/// </summary>
	public virtual void renderNoteObjects()
	{
		float newX;
		float newY;
		float newBX;
		float newBY;
		
		int toNoteRender = songNote.length;
		
		UnityScript.Lang.Array tempNote = new UnityScript.Lang.Array();
		int noteArrayLength;
		
		UnityScript.Lang.Array tempBass = new UnityScript.Lang.Array();
		int bassArrayLength;
		
		for(int loadCount = 0; loadCount<toNoteRender; loadCount++)
		{
			
						
		   	string loadNote = (string)songNote[loadCount];
			
		   	if(loadNote.Length > 4)
		   	{
		   		tempNote = loadNote.Split('+');
		   		noteArrayLength = tempNote.length;
		   	}
		   	else
		   	{
		   		// tempNote is shared across slots: the single-member path pushes onto it, and the
		   		// Clear after the loop empties it again, so each slot starts from an empty array.
		   		tempNote.Push(loadNote);
		   		noteArrayLength = 1;
		   	}
			
		   	for(int loadNoteCount = 0; loadNoteCount < noteArrayLength; loadNoteCount++)
		   	{
		   		if (loadNoteCount == 1) UnityEngine.Debug.Log("2nd note is " + tempNote[loadNoteCount]);
		   		string changeLoadNote = (string)tempNote[loadNoteCount];
				string sepNes = changeLoadNote.Substring(0, 2);
				string sepSound = changeLoadNote.Substring(2);//instrument
				
				if (sepNes != "rr") {
			   		
			   		// A leading slash makes Find match a root object named n_{slot}, then its
			   		// child named after the key.
			   		GameObject toBarNote = GameObject.Find("/n_" + loadCount + "/" + sepNes);
					
			   		newX = toBarNote.gameObject.transform.position.x;
					newY = toBarNote.gameObject.transform.position.y;
					
			   		GameObject noteR = (GameObject)Instantiate(noteObj, new Vector3(newX, newY, 4), transform.rotation);
			   		
			   		noteR.name = "n" + loadCount + sepNes;
					
					GameObject checkNoteSound = null;
					
					checkNoteSound = GameObject.Find("/" + noteR.name + "/2d_music_note");
					checkNoteSound.GetComponent<Renderer>().material.mainTexture = findTextureSet(sepSound);
					
					// Layer 2 is Unity's built-in Ignore Raycast layer, so markers do not catch
					// the mouse ray and clicks reach the key object beneath; every marker this
					// class creates gets it.
					checkNoteSound.gameObject.layer = 2;
				}	
		   	}
			
		   	tempNote.Clear();
			
		   	string loadBass = (string)songBass[loadCount];
			
		   	if(loadBass.Length > 4)
		   	{
		   		tempBass = loadBass.Split('+');
		   		bassArrayLength = tempBass.length;
		   	}
		   	else
		   	{
		   		tempBass.Push(loadBass);
		   		bassArrayLength = 1;
		   	}
					
			for(int loadBassCount = 0; loadBassCount < bassArrayLength; loadBassCount++)
			{
				
					string bassKey = (string)tempBass[loadBassCount];
					string bassNes = bassKey.Substring(0, 2);
					string bassSound = bassKey.Substring(2);
					
							
					if (bassNes != "rr") {
						GameObject toBassBar = GameObject.Find("/b_" + loadCount + "/" + bassNes);
						
						newBX = toBassBar.gameObject.transform.position.x;
						newBY = toBassBar.gameObject.transform.position.y;
						
						
						GameObject bassR = (GameObject)Instantiate(noteObj, new Vector3(newBX, newBY, 4), transform.rotation);
						
						bassR.name = "b" + loadCount + bassNes;
						
						GameObject checkBassNote = null;
						
						checkBassNote = GameObject.Find("/" + bassR.name + "/2d_music_note");
						
						checkBassNote.GetComponent<Renderer>().material.mainTexture = findTextureSet(bassSound);
						
						checkBassNote.gameObject.layer = 2;
					}
				
				
			}
			
			tempBass.Clear();
		}
		
		
	}
	
	
	/// <summary>
	/// songIsLoading makes createLine and createBassLine fill their slots from songNote and
	/// songBass instead of rests, until the song's lines are built. Here the division is in
	/// floating point, so 20 slots give 2 lines.
	/// </summary>
	public virtual void renderSong()
	{
		
		float toSongLength = songNote.length;
		int toSongLines = (int)Mathf.Ceil(toSongLength / 16);
		
		songIsLoading = true;
		
		for(int songCount = 1; songCount <= toSongLines; songCount++)
		{
			createLine();
			createBassLine();
		}
		
		songIsLoading = false;
	}
	
	




	
	/// <summary>
	/// Sets the playback cursor and places the two meters made by createMeter; playSong then
	/// continues from songNum.
	/// </summary>
	public virtual void movePlayMeter(Vector3 notePosition, Vector3 bassPosition, int songNum)
	{
		songNumber = songNum;
		GameObject noteMeter = GameObject.Find("meter1");
		GameObject bassMeter = GameObject.Find("meter2");
		
		noteMeter.transform.position = notePosition;
		bassMeter.transform.position = bassPosition;
		
	}
	
	
	
	
	
	public virtual void refreshObjects()
	{

		destroyDataBlock(lastLine);
		
		reCreateLine(currentLine - 1);
		reCreateBassLine(currentLine - 1);
		
		reCreateLine(currentLine + 1);
		reCreateBassLine(currentLine + 1);
		
		musicCam.hasNewLine = false;
		
		float camShowY = currentLine * line_gapping - 15;
		
		currentCam.gameObject.transform.position = new Vector3(25, camShowY, -15);		
		
		fadeIn();
	}
	
	
	
	
	
	
	
	
	
	
	//the following are Camera Movement scripts. 
	
	
	public virtual void moveToLine(int line)
	{
		if(line >= 0 && line <= totalLines - 1)
		{
			if(Mathf.Abs(line - currentLine) > 1)
			{
				
				// Speeds up the fade for the jump.
				fadeSpeed = 0.8f;
				fadeOut();
				
				//Deleting prevLine 
				destroyDataBlock(currentLine - 1);
				destroyDataBlock(currentLine + 1);
									
				reCreateLine(line);
				reCreateBassLine(line);
				
				lastLine = currentLine;
				
				currentLine = line;
				
				fadeToMove = true;
				
				
			}
			else 
			{
				if(currentLine > line)
				{
					destroyDataBlock(currentLine + 1);
					reCreateLine(line - 1);

					reCreateBassLine(line - 1);
				}
				else if(currentLine < line)
				{
					destroyDataBlock(currentLine - 1);
					reCreateLine(line + 1);
					
					reCreateBassLine(line + 1);
				}
				
				currentLine = line;
				
				float camShowY = currentLine * line_gapping - 15;
				
				musicCam.startPos = currentCam.gameObject.transform.position;
				musicCam.newLinePos = new Vector3(25, camShowY, -15);
				
				musicCam.hasNewLine = true;
			}
		}
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	//the following are music game scripts.
	
	
	
	public virtual void playTest(string theNote)
	{
		// Requests a preview of one key with the current instrument: "c4" with instrument "ab"
		// gives myNote "c4" and noteSound "ab".
		string play_no_rest = theNote + instrument;
		string noteFix = play_no_rest.Substring(0, 2);
		
		myNote = noteFix;
		
		noteSound = play_no_rest.Substring(2);
		
		instrumentHasTest = true;
				
	}
	
	
	
	
	
	
	
	/// <summary>
	/// This plays one slot per call and schedules itself with Invoke. songNumber is the slot cursor
	/// and keeps its value between pauses. A call cancels any step still pending, so a quick
	/// restart after a stop does not leave two chains playing.
	/// </summary>
	public virtual void playSong()
	{
		CancelInvoke("playSong");
		
		// A slider value of 3 gives 0.3 seconds between slots.
		tempoSpeed = editor_HUD.sliderTempo / 10f;
		
			string noteFix = (string)currentSong[songNumber];
		   	
			// myNote takes the first member's key, while noteSound takes everything after the
			// first two characters; for "c4aa+e4ab" those are "c4" and "aa+e4ab", and the full
			// member list is in noteArray.
			string noteKeyFix = noteFix.Substring(0, 2);
			
			if(noteFix.Length > 4)
			{
				noteArray = noteFix.Split('+');
				noteArrayLength = noteArray.length;
			}
			else
			{
				// noteArray is a static array reused between steps, so the single-member path
				// clears it first; the split path replaces it.
				noteArray.Clear();
				noteArray.Push(noteFix);
				noteArrayLength = 1;
			}
			
			string bassFix = (string)currentBass[songNumber];
			
			string bassKeyFix = bassFix.Substring(0, 2);
			
		   	if(bassFix.Length > 4)
		   	{
		   		bassArray = bassFix.Split('+');
		   		bassArrayLength = bassArray.length;
		   	}
		   	else
		   	{
		   		bassArray.Clear();
		   		bassArray.Push(bassFix);
		   		bassArrayLength = 1;
		   	}
			

			instrumentHasPlay = true;
			
			
			myNote = noteKeyFix;
			noteSound = noteFix.Substring(2);
			
			myBass = bassKeyFix;
			bassSound = bassFix.Substring(2);
			
			playLine = songNumber/16;
			
			if (playLine != currentLine) {
				moveToLine(playLine);
				currentLine = playLine;
			}
			
		   	GameObject noteMeter = GameObject.Find("meter1");
		   	GameObject bassMeter = GameObject.Find("meter2");
			
		   	//Update the Play Meter
		   	noteMeter.transform.position = GameObject.Find("n_" + songNumber).transform.position;
		   	bassMeter.transform.position = GameObject.Find("b_" + songNumber).transform.position;
		   	
		   	// Raises each meter by bar_offset_Y above its slot block.
		   	float shiftMeter = noteMeter.transform.position.y + bar_offset_Y;
		   	Vector3 noteMeterPos = noteMeter.transform.position;
		   	noteMeterPos.y = shiftMeter;
		   	noteMeter.transform.position = noteMeterPos;
		   	
		   	float shiftBMeter = bassMeter.transform.position.y + bar_offset_Y;
		   	Vector3 bassMeterPos = bassMeter.transform.position;
		   	bassMeterPos.y = shiftBMeter;
		   	bassMeter.transform.position = bassMeterPos;
			
		   	songNumber++;
		  
		   	// While playing, the next slot runs after tempoSpeed seconds. At the end with hasLoop
		   	// set, playback restarts from slot 0 after one second. Otherwise, if hasPause is set,
		   	// it stops and keeps the cursor; in any other case it stops and rewinds to slot 0.
		   	if(songNumber < currentLength && songIsPlaying == true)
		   	{
				Invoke("playSong", tempoSpeed);
		   	}
		   	else if(songIsPlaying == true && hasLoop == true)
			{
				songNumber = 0;
				Invoke("playSong", 1);
				
			
			}
			else if(hasPause == true)
			{
				songIsPlaying = false;
			}
		   	else
		   	{
		   		songNumber = 0;
		   		songIsPlaying = false;
		   	}
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Applies one click on treble key noteKey of slot noteNum with instrument instru, keeping the
	/// slot string and the marker object in step. With no marker, it creates one and appends the
	/// member. If the marker's key is in the slot, it either removes the member (eraser on, or the
	/// same instrument clicked again) or swaps its instrument, then rejoins the slot from what
	/// remains.
	/// </summary>
	public virtual void writeNote(int noteNum, string noteKey, string instru, float noteX, float noteY)
	{
		GameObject currentNoteSelected = GameObject.Find("n" + noteNum + noteKey);
		
		
	   	bool hasAdded = false;
		
		
		int overWriteNum = 0;
	   	
		string targetCheck1 = (string)currentSong[noteNum];
		
		// If a key appears more than once in the slot, overWriteNum ends on the last one.
		UnityScript.Lang.Array tempTarget = targetCheck1.Split('+');
		
		for(int tt = 0; tt < tempTarget.length; tt++)
		{
	   		string aGroupMemberFix = (string)tempTarget[tt];
			string aMemberKey = aGroupMemberFix.Substring(0, 2);
			
			if(aMemberKey == noteKey)
			{
				hasAdded = true;
				overWriteNum = tt;
			}
		}
		
	   	// A rest slot becomes empty, so the append below does not keep "rraa" in front.
	   	if((string)currentSong[noteNum] == "rraa")
	   	{
	   		currentSong[noteNum] = string.Empty;
	   	}
		
		
	   	if(currentNoteSelected == null)
	   	{
	   		GameObject newNote = (GameObject)Instantiate(noteObj, new Vector3(noteX, noteY, 4), transform.rotation);
			
	   		newNote.name = "n" + noteNum + noteKey;
			
	   		GameObject checkNote = null;
			checkNote = GameObject.Find("/" + newNote.name + "/2d_music_note");
			checkNote.GetComponent<Renderer>().material.mainTexture = findTextureSet(instru);
			checkNote.gameObject.layer = 2;
			
	   		if((string)currentSong[noteNum] == string.Empty)
	   		{
	   			currentSong[noteNum] = noteKey + instrument;
	   		}
	   		else
	   		{
	   			currentSong[noteNum] = currentSong[noteNum] + "+" + noteKey + instrument;
	   		}
	   		
	   		/// Test Sound
	   		playTest(noteKey);//Instrument added
	   	}
	   	else
	   	{
	   		if(hasAdded == true)
	   		{
	   			if(hasEraser)
	   			{
	   				tempTarget[overWriteNum] = "rraa";
					Destroy(currentNoteSelected.gameObject);
	   			}
	   			else if((string)tempTarget[overWriteNum] == noteKey + instru)
	   			{
	   				tempTarget[overWriteNum] = "rraa";
	   				Destroy(currentNoteSelected.gameObject);
	   				// Turning hasEraser on makes later calls in the same hold remove existing
	   				// markers instead of toggling them; Update clears it on release.
	   				hasEraser = true;
	   			}
	   			else
	   			{
	   			
	   				tempTarget[overWriteNum] = noteKey + instru;
	   				
	   				Vector3 fUP = currentNoteSelected.gameObject.transform.position;
	   				fUP.y = noteY;
	   				currentNoteSelected.gameObject.transform.position = fUP;
	   				currentNoteSelected.name = "n" + noteNum + noteKey;
	   				GameObject checkNoteS1 = null;
	   				checkNoteS1 = GameObject.Find("/" + currentNoteSelected.name + "/2d_music_note");
	   				checkNoteS1.GetComponent<Renderer>().material.mainTexture = findTextureSet(instru);
				
	   				/// Test Sound
	   				playTest(noteKey);//Instrument has changed
	   			}
				
   				
   				// The slot is rebuilt from tempTarget, skipping rests: removing e4 from
   				// "c4aa+e4ab" leaves "c4aa", and removing the only member leaves "rraa".
   				currentSong[noteNum] = string.Empty;
   				
   				for(int p = 0; p < tempTarget.length; p++)
   				{
					
					if((string)currentSong[noteNum] == string.Empty)
	   				{
						if((string)tempTarget[p] != "rraa")
						{
							currentSong[noteNum] = tempTarget[p];
						}
					}
					else
					{	
						if((string)tempTarget[p] != "rraa")
						{
							currentSong[noteNum] += "+" + tempTarget[p];
						}
					}

   				}
				
				if((string)currentSong[noteNum] == string.Empty)
   				{
   					currentSong[noteNum] = "rraa";
   				}
				
	   		}
	   		else
	   		{
				Debug.Log("something unexpected happened with writeNote()");
	   			
	   			// Reached when a marker exists but the slot has no member with its key: the marker
	   			// is kept and re-textured, and the member is appended.
	   			Vector3 fUP = currentNoteSelected.gameObject.transform.position;
	   			fUP.y = noteY;
	   			currentNoteSelected.gameObject.transform.position = fUP;
	   			currentNoteSelected.name = "n" + noteNum + noteKey;
	   			GameObject checkNoteS2 = null;
	   			checkNoteS2 = GameObject.Find("/" + currentNoteSelected.name + "/2d_music_note");
	   			checkNoteS2.GetComponent<Renderer>().material.mainTexture = findTextureSet(instru);

	   			if((string)currentSong[noteNum] != string.Empty)
	   			{
	   				currentSong[noteNum] += "+";
	   			}
	   			currentSong[noteNum] = currentSong[noteNum] + noteKey + instrument;
	   			
	   			/// Test Sound
	   			playTest(noteKey);//Instrument has changed
	   		}
	   	}
		
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Same logic as writeNote, applied to currentBass and to markers named b{slot}{key}.
	/// </summary>
	public virtual void writeBass(int noteNum, string noteKey, string instru, float noteX, float noteY)
	{
		GameObject currentBassSelected = GameObject.Find("b" + noteNum + noteKey);
		
		
	   	bool hasAdded = false;
		

	   	int overWriteNum = 0;
		
		string targetCheck1 = (string)currentBass[noteNum];
		
		UnityScript.Lang.Array tempTarget = targetCheck1.Split('+');
		
		for(int tt = 0; tt < tempTarget.length; tt++)
		{
	   		string aGroupMemberFix = (string)tempTarget[tt];
			string aMemberKey = aGroupMemberFix.Substring(0, 2);
			
			if(aMemberKey == noteKey)
			{
				hasAdded = true;
				overWriteNum = tt;
			}
		}
		
		
	   	if((string)currentBass[noteNum] == "rraa")
	   	{
	   		currentBass[noteNum] = string.Empty;
	   	}
		
	   	if(currentBassSelected == null)
	   	{
	   		GameObject newNote = (GameObject)Instantiate(noteObj, new Vector3(noteX, noteY, 4), transform.rotation);
			
	   		newNote.name = "b" + noteNum + noteKey;
			
	   		GameObject checkB1 = null;
			checkB1 = GameObject.Find("/" + newNote.name + "/2d_music_note");
			checkB1.GetComponent<Renderer>().material.mainTexture = findTextureSet(instru);
			checkB1.gameObject.layer = 2;
						
	   		if((string)currentBass[noteNum] == string.Empty)
	   		{
	   			currentBass[noteNum] = noteKey + instrument;
	   		}
	   		else
	   		{
	   			currentBass[noteNum] = currentBass[noteNum] + "+" + noteKey + instrument;
	   		}
	   		
	   		/// Test Sound
	   		playTest(noteKey);//Instrument added
	   	}
	   	else
	   	{
	   		if(hasAdded == true)
	   		{
				if(hasEraser)
	   			{
	   				tempTarget[overWriteNum] = "rraa";
					Destroy(currentBassSelected.gameObject);
	   			}
	   			else if((string)tempTarget[overWriteNum] == noteKey + instru)
	   			{
	   				tempTarget[overWriteNum] = "rraa";
	   				Destroy(currentBassSelected.gameObject);
	   				hasEraser = true;
	   			}
	   			else
	   			{
	   			
	   				tempTarget[overWriteNum] = noteKey + instru;
	   				
	   				Vector3 fUP = currentBassSelected.gameObject.transform.position;
	   				fUP.y = noteY;
	   				currentBassSelected.gameObject.transform.position = fUP;
	   				currentBassSelected.name = "b" + noteNum + noteKey;
	   				GameObject checkNoteS1 = null;
	   				checkNoteS1 = GameObject.Find("/" + currentBassSelected.name + "/2d_music_note");
	   				checkNoteS1.GetComponent<Renderer>().material.mainTexture = findTextureSet(instru);
				
	   				/// Test Sound
	   				playTest(noteKey);//Instrument has changed
	   			}
				
   				
   				currentBass[noteNum] = string.Empty;
   				
   				for(int p = 0; p < tempTarget.length; p++)
   				{
					
					if((string)currentBass[noteNum] == string.Empty)
	   				{
						if((string)tempTarget[p] != "rraa")
						{
							currentBass[noteNum] = tempTarget[p];
						}
	   				}
					else
					{	
						if((string)tempTarget[p] != "rraa")
						{
							currentBass[noteNum] += "+" + tempTarget[p];
						}
					}

   				}
				
				if((string)currentBass[noteNum] == string.Empty)
   				{
   					currentBass[noteNum] = "rraa";
   				}
				
	   		}
	   		else
	   		{
				Debug.Log("something unexpected happened with writeBass()");
	   			
	   			Vector3 fUP = currentBassSelected.gameObject.transform.position;
	   			fUP.y = noteY;
	   			currentBassSelected.gameObject.transform.position = fUP;
	   			currentBassSelected.name = "b" + noteNum + noteKey;
	   			GameObject checkB2 = null;
	   			checkB2 = GameObject.Find("/" + currentBassSelected.name + "/2d_music_note");
	   			checkB2.GetComponent<Renderer>().material.mainTexture = findTextureSet(instru);

	   			if((string)currentBass[noteNum] != string.Empty)
	   			{
	   				currentBass[noteNum] += "+";
	   			}
	   			currentBass[noteNum] = currentBass[noteNum] + noteKey + instrument;
	   			
	   			/// Test Sound
	   			playTest(noteKey);//Instrument has changed
	   		}
	   	}
		
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Maps positions 0 to 9 to letters, descending from G to C and then from B to E, so 6 gives
	/// "A"; any other number gives "R".
	/// </summary>
	public virtual string nameNote(int noteNum)
	{
		string noteName = null;
		
		switch(noteNum)
		{
			
			case 0:noteName = "G";break;
			case 1:noteName = "F";break;
			case 2:noteName = "E";break;
			case 3:noteName = "D";break;
			case 4:noteName = "C";break;
			
			case 5:noteName = "B";break;
			case 6:noteName = "A";break;
			case 7:noteName = "G";break;
			case 8:noteName = "F";break;
			case 9:noteName = "E";break;
			
			default:noteName = "R";break;
		}
		
		return noteName;
	}
	


		
	
	
	
	
	/// <summary>
	/// Builds the treble staff of an existing line from currentSong, unlike createLine, which also
	/// appends data; out-of-range lines are ignored. It creates new objects without looking for old
	/// ones, so it is paired with destroyDataBlock to avoid doubles.
	/// </summary>
	public virtual void reCreateLine(int lineNumber)
	{
		if(lineNumber < 0 || lineNumber >= totalLines)
		{
			return;
		}
		
		
		Debug.Log("reCreateLine Initiated !! " + currentSong);
		
		
		float createY;
		
		
		GameObject NLine = null;
		GameObject aBar = null;
		
		createY = lineNumber * line_gapping + backboard_y;
			
		NLine = (GameObject)Instantiate(backboard ,new Vector3(backboard_x, createY, 0) , Quaternion.identity);
		NLine.name = lineNumber + "board";
			
		//control line gapping locate objects
		bar_gapping = backboard_length /  bars_perLine;
		// Dividing by notes_perBar + 1 leaves a gap at each end of a bar: with a 100-unit staff
		// and 4 bars of 4 notes, bars are 25 apart and the notes sit 5, 10, 15 and 20 units in.
		note_gapping = bar_gapping / (notes_perBar + 1);
			
		for(int h = 0; h < bars_perLine; h++)
		{
			float createX = h * bar_gapping + backboard_x;
				
			aBar = (GameObject)Instantiate( bars, new Vector3(createX, createY - bar_offset_Y, 5), transform.rotation);
			aBar.name = lineNumber + (h + "bar");
				
			for(int j = 1; j <= notes_perBar; j++)
			{
					
				int bCreate;//block
				
				bCreate = lineNumber * bars_perLine * notes_perBar;
				bCreate += h * notes_perBar + j;
				bCreate--;
				
				float cCreate = createX + j * note_gapping;
					
				GameObject blockObj = (GameObject)Instantiate(noteSection, new Vector3(cCreate, createY - 5, 5), transform.rotation);
					
				blockObj.name = "n_" + bCreate;
				
				noteEditor noteEdit;
				
				noteEdit = blockObj.gameObject.GetComponent("noteEditor") as noteEditor;
				noteEdit.noteNumber = bCreate;
		   			
		   			if((string)currentSong[bCreate] != "rraa")
		   			{
						string currentFix = (string)currentSong[bCreate];
					   	
						
						UnityScript.Lang.Array tempNote = new UnityScript.Lang.Array();
						int noteArrayLength = 0;
						
		   				if(currentFix.Length > 4)
		   				{
		   					tempNote = currentFix.Split('+');
		   					noteArrayLength = tempNote.length;
		   				}
		   				else
		   				{
		   					tempNote.Push(currentFix);
		   					noteArrayLength = 1;
		   				}
						
						for(int noteArrayP = 0; noteArrayP < noteArrayLength; noteArrayP++)
						{
							float noteY = 0.0f;
							
		   					string aMember = (string)tempNote[noteArrayP];
			
		   					string instruMatKey = aMember.Substring(2);
		   					string noteMatKey = aMember.Substring(0, 2);						
							
							GameObject isNote = null;
							
							// The key child inside the new block gets the key's colour, and its
							// notelineScript is switched on with the member's instrument. Its Y
							// sets the marker height; if the child is missing, the marker stays at
							// Y 0.
							isNote = GameObject.Find("/n_" + bCreate + "/"+ noteMatKey);
							
							if(isNote != null)
							{
								isNote.GetComponent<Renderer>().material = noteColor(noteMatKey);
								notelineScript keyScript;
								
								keyScript = isNote.GetComponent("notelineScript") as notelineScript;
								
								keyScript.onOff = true;
								keyScript.myInstrument = instruMatKey;
								
								noteY = isNote.transform.position.y;
							}
							
			   				GameObject newNote = (GameObject)Instantiate(noteObj, new Vector3(cCreate, noteY, 4), transform.rotation);
							
						   	newNote.name = "n" + bCreate + noteMatKey;
			
			   				GameObject checkNoteInst = null; 
			
			   				checkNoteInst = GameObject.Find("/" + newNote.name + "/2d_music_note");
			
			   				if(checkNoteInst != null) {
			   					checkNoteInst.GetComponent<Renderer>().material.mainTexture = findTextureSet(instruMatKey);
			
			   					checkNoteInst.gameObject.layer = 2;
			   				}
						}
		   			}
					
	   		}
		}
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Bass counterpart of reCreateLine: the staff sits trebleBass_gap lower, blocks come from
	/// bassSection, and key children carry basslineScript.
	/// </summary>
	public virtual void reCreateBassLine(int lineNumber)
	{
		if(lineNumber < 0 || lineNumber >= totalLines)
		{
			return;
		}
		
		
		Debug.Log("reCreateLine Initiated !!");
		
		
		float createBY;
		
		
		GameObject NBLine = null;
		GameObject whatsBassBar = null;
		
		createBY = lineNumber * line_gapping + backboard_y - trebleBass_gap;
			
		NBLine = (GameObject)Instantiate(backboard ,new Vector3(backboard_x, createBY, 0) , Quaternion.identity);
		NBLine.name = lineNumber + "bassboard";
			
		//control line gapping locate objects
		bar_gapping = backboard_length /  bars_perLine;
		note_gapping = bar_gapping / (notes_perBar + 1);
			
		for(int bh = 0; bh < bars_perLine; bh++)
		{
			float createBX = bh * bar_gapping + backboard_x;
				
			whatsBassBar = (GameObject)Instantiate( bars, new Vector3(createBX, createBY - bar_offset_Y, 5), transform.rotation);
			whatsBassBar.name = lineNumber + (bh + "bassbar");
				
			for(int bj = 1; bj <= notes_perBar; bj++)
			{
					
				int bbCreate;//block
				
				bbCreate = lineNumber * bars_perLine * notes_perBar;
				bbCreate += bh * notes_perBar + bj;
				bbCreate--;
				
				
				float cbCreate = createBX + bj * note_gapping;
					
				GameObject bassBlockObj = (GameObject)Instantiate(bassSection, new Vector3(cbCreate, createBY - 5, 5), transform.rotation);
					
				bassBlockObj.name = "b_" + bbCreate;
				
				noteEditor bassEdit;
				
				bassEdit = bassBlockObj.gameObject.GetComponent("noteEditor") as noteEditor;
				bassEdit.noteNumber = bbCreate;
					
					if((string)currentBass[bbCreate] != "rraa")
		   			{
		   				string currentFixE = (string)currentBass[bbCreate];
					   	
						
						UnityScript.Lang.Array tempBass = new UnityScript.Lang.Array();
						int bassArrayLength = 0;
						
		   				if(currentFixE.Length > 4)
		   				{
		   					tempBass = currentFixE.Split('+');
		   					bassArrayLength = tempBass.length;
		   				}
		   				else
		   				{
		   					tempBass.Push(currentFixE);
		   					bassArrayLength = 1;
		   				}
						
						for(int bassArrayP = 0; bassArrayP < bassArrayLength; bassArrayP++)
						{
							float bassY = 0.0f;
							
		   					string aBMember = (string)tempBass[bassArrayP];
							
		   					string bInstruMatKey = aBMember.Substring(2);
		   					string bNoteMatKey = aBMember.Substring(0, 2);
							
							GameObject isBass = null;
							
							isBass = GameObject.Find("/b_" + bbCreate + "/"+ bNoteMatKey);
							
							if(isBass != null)
							{
								isBass.GetComponent<Renderer>().material = noteColor(bNoteMatKey);
								basslineScript bassKeyScript;
								
								bassKeyScript = isBass.GetComponent("basslineScript") as basslineScript;
								
								bassKeyScript.onOff = true;
								bassKeyScript.myInstrument = bInstruMatKey;
								
								bassY = isBass.transform.position.y;
							}
							
						
							GameObject whatBassNote = (GameObject)Instantiate(noteObj, new Vector3(cbCreate, bassY, 4), transform.rotation);
					   	
							whatBassNote.name = "b" + bbCreate + bNoteMatKey;
			
			   				GameObject checkBassNoteInst = null; 
			
			   				checkBassNoteInst = GameObject.Find("/" + whatBassNote.name + "/2d_music_note");
			
			   				if(checkBassNoteInst != null) {
			   					checkBassNoteInst.GetComponent<Renderer>().material.mainTexture = findTextureSet(bInstruMatKey);
			
			   					checkBassNoteInst.gameObject.layer = 2;
			   				}
						}
					}
		
					
					
	   		}
		}
		
	}
	
	
	





	/// <summary>
	/// Appends one line's worth of rests to currentSong only; with 4 bars of 4 that is 16.
	/// </summary>
	public virtual void insertBlankData()
	{
		int aLineMaxLength = bars_perLine * notes_perBar;
		
		for(int noBP = 0; noBP < aLineMaxLength; noBP++)
		{
			currentSong.Push("rraa");
		}
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Adds a line at the end of both tracks; ignored during a fade.
	/// </summary>
	public virtual void newLineButton()
	{
		if(isFading == false)
		{
			createLine();
			createBassLine();
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Appends one line of treble slots and increments totalLines. If the end of the song is more
	/// than one line from currentLine, it only pushes 16 rests. Otherwise it also builds the staff,
	/// bars and slot blocks at row totalLines, filling the slots from songNote while songIsLoading
	/// is set.
	/// </summary>
	public virtual void createLine()
	{
		
		if(Mathf.Abs(totalLines - currentLine) > 1)
		{
			
			for(int bLinePop = 0; bLinePop < 16; bLinePop++)
			{
				currentSong.Push("rraa");
			}
			
			currentLength = currentSong.length;
			totalLines++;
			
		}
	else
{
			float createY;
			
			GameObject newLine = null;
			GameObject newBar = null;
			
			createY = totalLines * line_gapping + backboard_y;
			
			Debug.Log("noteLine created!");
			
			
			
			
			newLine = (GameObject)Instantiate(backboard ,new Vector3(backboard_x, createY, 0) , Quaternion.identity);
			newLine.name = totalLines + "board";
			
			
			
			bar_gapping = backboard_length / bars_perLine;
			note_gapping = bar_gapping / (notes_perBar + 1);
			
			
			
			for(int q = 0; q < bars_perLine; q++)
			{
				
				float createX = q * bar_gapping + backboard_x;
				
				
				newBar = (GameObject)Instantiate(bars, new Vector3(createX, createY - bar_offset_Y, 5), transform.rotation);
				newBar.name = totalLines + (q + "bar");
				
				
				for(int r = 1; r <= notes_perBar; r++)
				{
					
					int aCreate;
					
					if(songIsLoading)
					{
						
						// The slot number is the value Push returns minus one, so block names
						// follow the array order.
						aCreate = currentSong.Push(songNote[noteCount]) - 1;//block
						noteCount++;
					}
					else 
					{
						aCreate = currentSong.Push("rraa") - 1;//block
					}
					
					
					
					float createX2 = createX + r * note_gapping;
					
					
					GameObject blockObj = (GameObject)Instantiate(noteSection, new Vector3(createX2, createY - 5, 5), transform.rotation);
					
					blockObj.name = "n_"+ aCreate;
					
					noteEditor noteEdit;
					
					noteEdit = blockObj.gameObject.GetComponent("noteEditor") as noteEditor;
					noteEdit.noteNumber = aCreate;
					
					
				}
				
			}
			
			currentLength = currentSong.length;			
			totalLines++;
			
			//Debug
			Debug.Log("currentSong.length = " + currentSong.length);
	
		}
		
	}
	
	
	
	public virtual void createBassLine()
	{
		
		if(Mathf.Abs(totalBassLines - currentLine) > 1)
		{
			
			
			for(int bLinePop = 0; bLinePop < 16; bLinePop++)
			{
				currentBass.Push("rraa");
			}
			
			currentLength = currentSong.length;
			totalBassLines++;
			moveToLine(totalLines - 1);
			
		}
	else

		{
			Debug.Log("BassLine created!");
		
		
			float createBY;
			
			GameObject bassBoard = null;
			GameObject newBBar = null;
			
			createBY = totalBassLines * line_gapping + backboard_y - trebleBass_gap;
			
			
			
			
			
			bassBoard = (GameObject)Instantiate(backboard ,new Vector3(backboard_x, createBY, 0) , Quaternion.identity);
			bassBoard.name = totalBassLines + "bassboard";
			
			
			
			bar_gapping = backboard_length / bars_perLine;
			note_gapping = bar_gapping / (notes_perBar + 1);
			
			
			
			for(int s = 0; s < bars_perLine; s++)
			{
				
				float bCreateX = s * bar_gapping + backboard_x;
				
				
				newBBar = (GameObject)Instantiate(bars, new Vector3(bCreateX, createBY - bar_offset_Y, 5), transform.rotation);
				newBBar.name = totalBassLines + (s + "bassbar");
				
				
				for(int t = 1; t <= notes_perBar; t++)
				{
					
					int aCreate;
					
					if(songIsLoading)
					{
						aCreate = currentBass.Push(songBass[bassCount]) - 1;//block
						bassCount++;
					}
					else
					{
						aCreate = currentBass.Push("rraa") - 1;//block
					}
					
					
					
					float bCreateX2 = bCreateX + t * note_gapping;
					
					
					GameObject bassBlockObj = (GameObject)Instantiate(bassSection, new Vector3(bCreateX2, createBY - 5, 5), transform.rotation);
					
					bassBlockObj.name = "b_"+ aCreate;
					
					noteEditor bassEdit;
					
					bassEdit = bassBlockObj.gameObject.GetComponent("noteEditor") as noteEditor;
					bassEdit.noteNumber = aCreate;
					
					
					
				}
				
			}
			
			currentLength = currentSong.length;			
			
			moveToLine(totalLines - 1);
			
			
			totalBassLines++;
			
			//Debug
			Debug.Log("currentSong.length = " + currentSong.length);
	
		}
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Returns the icon for a two-character instrument code from the music_loader on the object
	/// named "instrument_piano"; unknown codes fall back to the piano icon. The parameter hides the
	/// static instrument field, so the switch uses the argument, and the lookup by name runs on
	/// every call.
	/// </summary>
	public virtual Texture2D findTextureSet(string instrument)
	{
		Texture2D icon = null;
		
		GameObject getTexture = null;
		
		getTexture = GameObject.Find("instrument_piano");
		
		music_loader my_l = getTexture.gameObject.GetComponent("music_loader") as music_loader;
		
		switch(instrument)
		{
			case "aa": icon = my_l.piano.icon;break;
			case "ab": icon = my_l.alarm.icon;break;
			case "ac": icon = my_l.eping.icon;break;
			case "ad": icon = my_l.snare.icon;break;
			case "ae": icon = my_l.kick.icon;break;
			case "af": icon = my_l.clap_hd.icon;break;
			case "ag": icon = my_l.badumm.icon;break;
			case "ah": icon = my_l.beep_fm.icon;break;
			case "ai": icon = my_l.beeparca.icon;break;
			case "aj": icon = my_l.beepbass.icon;break;
			case "ak": icon = my_l.beepdoub.icon;break;
			case "al": icon = my_l.beepjazz.icon;break;
			case "am": icon = my_l.beepkind.icon;break;
			case "an": icon = my_l.beepmult.icon;break;
			case "ao": icon = my_l.beeppure.icon;break;
			case "ap": icon = my_l.beeprobo.icon;break;
			case "aq": icon = my_l.beepspac.icon;break;
			case "ar": icon = my_l.hit.icon;break;
			case "as": icon = my_l.oomph.icon;break;
			case "at": icon = my_l.sonar.icon;break;
			case "au": icon = my_l.steelyec.icon;break;
			case "av": icon = my_l.synthhor.icon;break;
			case "aw": icon = my_l.tenorsax.icon;break;
			case "ay": icon = my_l.towerclo.icon;break;
			case "az": icon = my_l.voicehi.icon;break;
			case "ba": icon = my_l.whoosh.icon;break;
			case "bc": icon = my_l.hollowdrum.icon;break;
			case "bd": icon = my_l.scratch.icon;break;
			case "be": icon = my_l.snap.icon;break;
			case "bf": icon = my_l.voicewhat.icon;break;
			case "bg": icon = my_l.whistler.icon;break;
			case "bh": icon = my_l.bugwater.icon;break;
			case "bi": icon = my_l.laser.icon;break;
			case "bj": icon = my_l.rave.icon;break;
			case "bk": icon = my_l.squelb.icon;break;
			case "bl": icon = my_l.synthbass.icon;break;
			case "bm": icon = my_l.technostab.icon;break;
			case "bn": icon = my_l.zap.icon;break;
			case "bo": icon = my_l.basslap.icon;break;
			case "bp": icon = my_l.heavyg.icon;break;
			case "bq": icon = my_l.steelg.icon;break;
			case "br": icon = my_l.hat.icon;break;
			case "bs": icon = my_l.chiphat.icon;break;
			case "bt": icon = my_l.chipk.icon;break;
			case "bu": icon = my_l.chipkick.icon;break;
			case "bv": icon = my_l.gboy.icon;break;
			case "bw": icon = my_l.triforce.icon;break;
			default : icon = my_l.piano.icon;break;
		}
		
		return icon;
	}
	
	
	
	
	
	
	/// <summary>
	/// Makes the two playback meters from the musicMeter prefab at this object's position; playSong
	/// and movePlayMeter find them again by the names meter1 and meter2.
	/// </summary>
	public virtual void createMeter()
	{
		GameObject noteMeter = null;
		
		noteMeter = (GameObject)Instantiate(musicMeter, transform.position, transform.rotation);
		noteMeter.name = "meter1";
		
		noteMeter = (GameObject)Instantiate(musicMeter, transform.position, transform.rotation);
		noteMeter.name = "meter2";

	}
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Casts a ray from the main camera through the mouse and hands the first hit to the key's own
	/// script: tag note1 goes to notelineScript.setNote and note2 to basslineScript.setNote. Any
	/// other hit, or a miss, does nothing.
	/// </summary>
	public virtual void shootMouseRay()
	{
		Ray userRayShoot = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit rayHit;
		
		GameObject hitKey = null;
		
		if(Physics.Raycast(userRayShoot, out rayHit, Mathf.Infinity))
		{
			
			
			if(rayHit.transform.gameObject.tag == "note1")
			{
				
				hitKey = rayHit.transform.gameObject;
				
				notelineScript n2s;
				
				n2s = hitKey.GetComponent("notelineScript") as notelineScript;
				
				n2s.setNote();
					
				
					
			
			}
			else if(rayHit.transform.gameObject.tag == "note2")
			{
				
				hitKey = rayHit.transform.gameObject;
				
				basslineScript b2s;
				
				b2s = hitKey.GetComponent("basslineScript") as basslineScript;
				
				b2s.setNote();
				
			}
			
		}
	}
}
