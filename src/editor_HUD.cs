/*
 * Drives the music editor's on-screen controls: a left command column for zoom, clearing, erasing,
 * import, tempo, playback, looping, page moves, options and export, plus a bottom bar of buttons
 * for switching instrument tools. Start picks per-resolution skins and layout from inspector
 * arrays, shrinks the main camera viewport, attaches the default tool and asks the musicEditor
 * controller to fade and clear. A tool switch is a handshake with editor_fade through its static
 * fadeDir and alpha. A bar button records the wanted tool and starts a fade-out, and OnGUI runs
 * toolLoad only once alpha has reached 1.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class editor_HUD : MonoBehaviour {
	[NonSerialized]
	public static int sliderTempo = 3;
	[NonSerialized]
	public static UnityScript.Lang.Array instrumentSet = new UnityScript.Lang.Array(new object[]{"various", "percussion", "synths", "winds", "chiptune", "strings"});
	//HUD
	[NonSerialized]
	public static float toolHudX = Screen.width - Screen.width * 0.15f;
	/// <summary>
	/// These static layout defaults are computed from the screen size when the class is first used;
	/// Start replaces them with per-resolution values.
	/// </summary>
	[NonSerialized]
	public static float toolHudY = 150;
	[NonSerialized]
	public static float toolHudWidth = Screen.width * 0.15f;
	[NonSerialized]
	public static float toolHudHeight = Screen.height - 150;
	[NonSerialized]
	public static float toolHudVertical = 90;
	[NonSerialized]
	public static float toolScrollHeight = toolHudHeight;
	[NonSerialized]
	public static float toolScrollWidth = toolHudWidth;
	[NonSerialized]
	public static float tooltipX = Screen.width * 0.14f;
	[NonSerialized]
	public static float tooltipY = Screen.height - Screen.height * 0.14f;
	[NonSerialized]
	public static float tooltipWidth = Screen.width - toolHudWidth - tooltipX;
	[NonSerialized]
	public static float tooltipHeight = Screen.height * 0.14f * 0.35f;
	public string stringToEdit = "Hello World";
	public bool showComandi = true;
	public bool showStrumenti = true;
	public GameObject bbcontrol;
	public Texture letterbox;
	public GUISkin ingame_skin;
	public GUISkin[] ingame_skin_IPHONE;
	public GUISkin ingame_tooltip;
	public GUISkin instrument_skin;
	public GUISkin tooltip_skin;
	public Camera mainCam;
	public Vector2 scrollPosition_tool;
	/// <summary>
	/// Width of the command column's scroll view, which sits inside the hudX_BBTest-wide area (120
	/// inside 200 by default).
	/// </summary>
	public int scrollTool_width = 120;
	public int hudX_BBTest = 200;
	public Rect areaToolBasso;
	public Rect[] areaToolBassoIDX;
	public Rect toolTipRECT;
	private Vector2 scrollPosition;
	/// <summary>
	/// Key of the tool whose component is active; it starts as various to match the component Start
	/// adds, and its button is left out of the bottom bar.
	/// </summary>
	private string currentTool = "various";
	/// <summary>
	/// Set by a bar button and cleared by toolLoad; with loadedTool it carries a pending switch
	/// across frames until the fade-out completes.
	/// </summary>
	private bool toolHasLoad;
	private string loadedTool = string.Empty;
	private int screenX = Screen.width;
	private int screenY = Screen.height;
	private float hudX_percent = 0.14f;
	private float hudY_percent = 0.14f;
	private float hudX = Screen.width * 0.14f;
	private float hudY = Screen.height * 0.14f;
	/// <summary>
	/// Per-resolution layout tables indexed by toolArrayIDX; indexes 0 to 3 must be filled, and
	/// widths outside the four known ones read index 2.
	/// </summary>
	public float[] _toolHudX;
	public float[] _toolHudY;
	public float[] _toolHudWidth;
	public float[] _toolHudHeight;
	public float[] _toolHudVertical;
	public float[] _toolScrollHeight;
	public float[] _toolScrollWidth;
	public int BBOrtografSizeCamera = 30;
	public int BBOrtografSizeCameraIPAD = 30;
	// BASSO
	public Texture texVarie;
	public Texture texPercussioni;
	public Texture texFiati;
	public Texture texCorde;
	public Texture texSintetico;
	public Texture texChipTune;
	public GameObject comp_editor_text_export;
	public GameObject comp_editor_text_import;
	public GameObject comp_editor_options;
	public bool isIPAD;
	public GUISkin guiSkinComandi;
	public GUISkin[] guiSkinComandiIDX;
	public GUISkin guiSkinStrumenti;
	public GUISkin[] guiSkinStrumentiIDX;
	public int toolArrayIDX;
	/// <summary>
	/// Widths 800, 854, 1024 and 1280 select entries 0 to 3 of the skin and layout arrays. Any
	/// other width gets index 4, which reuses entry 2 but anchors the bottom bar 150 pixels above
	/// the screen bottom and the tool HUD 200 pixels from the right edge.
	/// </summary>
	public virtual void Start() {
		if(Screen.width == 800) {
			toolArrayIDX = 0;
		}
		else if(Screen.width == 854) {
			toolArrayIDX = 1;
		}
		else if(Screen.width == 1024) {
			toolArrayIDX = 2;
		}
		else if(Screen.width == 1280) {
			toolArrayIDX = 3;
		}
		else {
			toolArrayIDX = 4;
		}
		Debug.Log("Screen.width : ----------------------> " + Screen.width + " RATIO : " + Screen.width / Screen.height);
		if(toolArrayIDX == 4) {
			guiSkinComandi = guiSkinComandiIDX[2];
			guiSkinStrumenti = guiSkinStrumentiIDX[2];
			areaToolBasso = new Rect(areaToolBassoIDX[2].x, Screen.height - 150, areaToolBassoIDX[2].width, areaToolBassoIDX[2].height);
			toolHudX = Screen.width - 200;
			toolHudY = _toolHudY[2];
			toolHudWidth = _toolHudWidth[2];
			toolHudHeight = _toolHudHeight[2];
			toolHudVertical = _toolHudVertical[2];
			toolScrollHeight = _toolScrollHeight[2];
			toolScrollWidth = _toolScrollWidth[2];
		}
		else {
			guiSkinComandi = guiSkinComandiIDX[toolArrayIDX];
			guiSkinStrumenti = guiSkinStrumentiIDX[toolArrayIDX];
			areaToolBasso = areaToolBassoIDX[toolArrayIDX];
			toolHudX = _toolHudX[toolArrayIDX];
			toolHudY = _toolHudY[toolArrayIDX];
			toolHudWidth = _toolHudWidth[toolArrayIDX];
			toolHudHeight = _toolHudHeight[toolArrayIDX];
			toolHudVertical = _toolHudVertical[toolArrayIDX];
			toolScrollHeight = _toolScrollHeight[toolArrayIDX];
			toolScrollWidth = _toolScrollWidth[toolArrayIDX];
		}
		// With both percentages at 0.14 the viewport becomes x 0.14, y 0.14, width 0.72, height
		// 0.86, leaving strips for the command column, the instrument bar and the right-hand tool
		// panel.
		mainCam.rect = new Rect(hudX_percent, hudY_percent, 1 - 2 * hudY_percent, 1 - hudY_percent);
		// The default tool is attached and given the instrument and tooltip skins, as toolLoad
		// does on later switches.
		gameObject.AddComponent<various>();
		various _various = (various)gameObject.GetComponent("various");
		_various.ingame_skin = instrument_skin;
		_various.tooltip_skin = tooltip_skin;
		GameObject controller = GameObject.Find("musicController");
		musicEditor _musicEditor = (musicEditor)controller.GetComponent("musicEditor");
		// Opening sequence: the controller is asked to fade and clear, and hasMenu is raised, so
		// Zoom, Import, Options and Export do nothing until hasMenu is cleared again.
		_musicEditor.fadeToClear = true;
		_musicEditor.fadeOut();
		musicEditor.hasMenu = true;
	}
	
	public virtual void OnGUI() {
		// Looked up on every GUI pass because Clear All, Play, Resume, New Line and the move
		// buttons call instance methods on the controller.
		GameObject controller = GameObject.Find("musicController");
		musicEditor _musicEditor = (musicEditor)controller.GetComponent("musicEditor");
		// Second half of a tool switch: once editor_fade reports full opacity, the pending tool is
		// loaded and the fade reverses.
		if(toolHasLoad && editor_fade.alpha == 1) {
			toolLoad(loadedTool);
		}
		if(toolArrayIDX == 4) {
			GUI.skin = ingame_skin_IPHONE[2];
		}
		else {
			GUI.skin = ingame_skin_IPHONE[toolArrayIDX];
		}
		GUI.skin = guiSkinComandi;
		if(showComandi) {
			// The column is hudX_BBTest wide and full screen height; the scroll view lets buttons
			// that don't fit still be reached.
			GUILayout.BeginArea(new Rect(0, 0, hudX_BBTest, screenY));
			GUILayout.BeginVertical();
			scrollPosition_tool = GUILayout.BeginScrollView(scrollPosition_tool, GUILayout.Width(scrollTool_width), GUILayout.Height(screenY));
			if(GUILayout.Button(new GUIContent("Zoom" , ""))) {
				if(!musicEditor.hasMenu) {
					bbcontrol.SendMessage("onZoom", SendMessageOptions.DontRequireReceiver);
				}
			}
			// Clear All repeats Start's fade-and-clear request and raises hasMenu, without
			// checking whether a menu is already open.
			if(GUILayout.Button(new GUIContent("Clear All" , ""))) {
				_musicEditor.fadeToClear = true;
				_musicEditor.fadeOut();
				musicEditor.hasMenu = true;
			}
			GUILayout.Label("Tools");
			musicEditor.hasEraseTool = GUILayout.Toggle(musicEditor.hasEraseTool, new GUIContent("Eraser" , "Remove notes. You can also click and hold to Erase."));
			GUILayout.Label(string.Empty);
			if(GUILayout.Button(new GUIContent("Import" , "Load a song from an exported text"))) {
				if(!musicEditor.hasMenu) {
					musicEditor.hasMenu = true;
					comp_editor_text_import.active = true;
				}
			}
			// A slider value of 5 shows Tempo 5 and BPM 60 / 0.5 = 120. The slider runs from 2
			// (Tempo 8, 300 BPM) to 10 (Tempo 0, 60 BPM), and the int cast drops the fraction
			// while dragging.
			GUILayout.Label(new GUIContent("Tempo: " + (10 - sliderTempo), "Drag the slider to change the sPeed of Play"));
			sliderTempo = (int)GUILayout.HorizontalSlider(sliderTempo, 2, 10);
			GUILayout.Label("BPM " + Mathf.Floor(60 / (sliderTempo * 0.1f)));
			// Play and Stop share one slot: Play shows only while no song plays, and Stop only
			// clears songIsPlaying, leaving hasPause as it was.
			if(!musicEditor.songIsPlaying) {
				if(GUILayout.Button(new GUIContent("Play" , ""))) {
					if(!musicEditor.songIsPlaying) {
						musicEditor.hasPause = false;
						musicEditor.songIsPlaying = true;
						_musicEditor.playSong();
						bbcontrol.SendMessage("gotPlayButton", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else {
				if(GUILayout.Button("Stop")) {
					musicEditor.songIsPlaying = false;
				}
			}
			// Pause stops playback and sets hasPause, so this slot offers Resume, which clears it
			// and restarts through playSong; this slot is drawn independently of the Play/Stop
			// one.
			if(musicEditor.hasPause) {
				if(GUILayout.Button("Resume")) {
					musicEditor.hasPause = false;
					musicEditor.songIsPlaying = true;
					_musicEditor.playSong();
				}
			}
			else {
				if(GUILayout.Button("Pause")) {
					musicEditor.hasPause = true;
					musicEditor.songIsPlaying = false;
				}
			}
			GUILayout.Label(string.Empty);
			musicEditor.hasLoop = GUILayout.Toggle(musicEditor.hasLoop, "Loop");
			GUILayout.Label(string.Empty);
			if(GUILayout.Button(new GUIContent("New Line" , "Adds a new set of notes to the bottom of the track"))) {
				_musicEditor.newLineButton();
			}
			if(GUILayout.Button(new GUIContent("Move Up" , ""))) {
				// Moves are ignored while the controller is fading; the target is the line one
				// above or below currentLine.
				if(!musicEditor.isFading) {
					_musicEditor.moveToLine(musicEditor.currentLine - 1);
				}
			}
			if(GUILayout.Button(new GUIContent("Move Down" , ""))) {
				if(!musicEditor.isFading) {
					_musicEditor.moveToLine(musicEditor.currentLine + 1);
				}
			}
			if(GUILayout.Button("Options")) {
				if(!musicEditor.hasMenu) {
					musicEditor.hasMenu = true;
					comp_editor_options.active = true;
				}
			}
			if(GUILayout.Button(new GUIContent("Export" , ""))) {
				if(!musicEditor.hasMenu) {
					musicEditor.hasMenu = true;
					// The export panel's last-saved label is emptied before the panel opens.
					editor_text_export.savedIDName = string.Empty;
					comp_editor_text_export.active = true;
				}
			}
			// currentLine is zero-based, so the first page reads Page 1.
			GUILayout.Label("Page " + (musicEditor.currentLine + 1) + " / " + musicEditor.totalLines);
			GUILayout.EndScrollView();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		GUI.skin = guiSkinStrumenti;
		//BOTTOM AREA
		if(showStrumenti) {
			GUILayout.BeginArea(areaToolBasso);
			GUILayout.BeginHorizontal();
			// Each tool other than the active one gets a texture button. Pressing it records the
			// key, marks a switch pending and starts the fade-out; toolLoad runs later from the
			// check at the top of OnGUI.
			for(int i = 0; i < instrumentSet.length; i++) {
				if((string)instrumentSet[i] != currentTool) {
					string toolKey = (string)instrumentSet[i];
					if(toolKey == "various") {
						if(GUILayout.Button(texVarie)) {
							loadedTool = toolKey;
							toolHasLoad = true;
							fadeOut();
						}
					}
					else {
						if(toolKey == "percussion") {
							if(GUILayout.Button(texPercussioni)) {
								loadedTool = toolKey;
								toolHasLoad = true;
								fadeOut();
							}
						}
						else {
							if(toolKey == "synths") {
								if(GUILayout.Button(texSintetico)) {
									loadedTool = toolKey;
									toolHasLoad = true;
									fadeOut();
								}
							}
							else {
								if(toolKey == "winds") {
									if(GUILayout.Button(texFiati)) {
										loadedTool = toolKey;
										toolHasLoad = true;
										fadeOut();
									}
								}
								else {
									if(toolKey == "chiptune") {
										if(GUILayout.Button(texChipTune)) {
											loadedTool = toolKey;
											toolHasLoad = true;
											fadeOut();
										}
									}
									else {
										if(toolKey == "strings") {
											if(GUILayout.Button(texCorde)) {
												loadedTool = toolKey;
												toolHasLoad = true;
												fadeOut();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
		GUI.skin = ingame_tooltip;
	}
	
	/// <summary>
	/// fadeIn and fadeOut only set the shared direction; editor_fade's OnGUI moves alpha toward 0
	/// or 1 on each pass.
	/// </summary>
	public virtual void fadeIn() {
		editor_fade.fadeDir = -1;
	}
	
	public virtual void fadeOut() {
		editor_fade.fadeDir = 1;
	}
	
	/// <summary>
	/// Runs with the overlay fully opaque. It starts fading back in, then disables the current
	/// tool's component and enables the new one, both found by type name on this GameObject. It
	/// then passes the shared skins and records the new key.
	/// </summary>
	public virtual void toolLoad(string toolName) {
		Debug.Log("toolLoadeding");
		fadeIn();
		toolHasLoad = false;
		Type _currentTool = Type.GetType(currentTool);
		MonoBehaviour _scriptCurrentTool = (GetComponent(_currentTool) as MonoBehaviour);
		_scriptCurrentTool.enabled = false;
		Type _toolName = Type.GetType(toolName);
		MonoBehaviour _scriptToTool = (GetComponent(_toolName) as MonoBehaviour);
		_scriptToTool.enabled = true;
		string toolKey = toolName;
		// Each tool type has the same two skin fields, and they are reassigned here on every
		// switch.
		if(toolKey == "various") {
			various _various = (various)GetComponent("various");
			_various.ingame_skin = instrument_skin;
			_various.tooltip_skin = tooltip_skin;
		}
		else {
			if(toolKey == "percussion") {
				percussion _percussion = (percussion)GetComponent("percussion");
				_percussion.ingame_skin = instrument_skin;
				_percussion.tooltip_skin = tooltip_skin;
			}
			else {
				if(toolKey == "synths") {
					synths _synths = (synths)GetComponent("synths");
					_synths.ingame_skin = instrument_skin;
					_synths.tooltip_skin = tooltip_skin;
				}
				else {
					if(toolKey == "winds") {
						winds _winds = (winds)GetComponent("winds");
						_winds.ingame_skin = instrument_skin;
						_winds.tooltip_skin = tooltip_skin;
					}
					else {
						if(toolKey == "chiptune") {
							chiptune _chiptune = (chiptune)GetComponent("chiptune");
							_chiptune.ingame_skin = instrument_skin;
							_chiptune.tooltip_skin = tooltip_skin;
						}
						else {
							if(toolKey == "strings") {
								strings _strings = (strings)GetComponent("strings");
								_strings.ingame_skin = instrument_skin;
								_strings.tooltip_skin = tooltip_skin;
							}
						}
					}
				}
			}
		}
		// Updated last so the disable step above still targets the outgoing tool.
		currentTool = toolName;
	}
	
	/// <summary>
	/// Shows or hides both panels together with the active tool's component, so the tool's own GUI
	/// follows the HUD.
	/// </summary>
	public virtual void setVisualTools(bool wantShow) {
		if(wantShow) {
			Type _currentTool = Type.GetType(currentTool);
			MonoBehaviour _scriptCurrentTool = (GetComponent(_currentTool) as MonoBehaviour);
			_scriptCurrentTool.enabled = true;
			showComandi = true;
			showStrumenti = true;
		}
		else {
			Type _currentTool = Type.GetType(currentTool);
			MonoBehaviour _scriptCurrentTool = (GetComponent(_currentTool) as MonoBehaviour);
			_scriptCurrentTool.enabled = false;
			showComandi = false;
			showStrumenti = false;
		}
	}
	
}
