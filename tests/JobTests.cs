/*
 * Each test launches a scene with Session.Start and a list of host commands, goes on with Do, and
 * then checks two things: the console lines captured meanwhile (audio, scene and url lines and
 * screen dumps), and the editor's static fields and scene objects looked up with GameObject.Find.
 * Start resets every static to its launch value, and each test instance deletes the PlayerPrefs
 * file, so no song, page or saved slot carries over between tests. A press names one or more scene
 * objects by path or name, a click names a control by its caption, and a wait runs the given
 * number of seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the program, driven through the example host.</summary>
public class JobTests : Session
{
	/// <summary>
	/// A step's code is a two-character note name followed by a two-letter instrument code ("aa"
	/// piano, "ab" alarm), with "+" joining a chord and "rraa" meaning an empty step, as the tests
	/// below expect.
	/// </summary>
	private static string Slot (int index)
	{
		return (string)musicEditor.currentSong [index];
	}

	[Fact]
	public void MainMenuStartBeepsShowsTheLoadingTextAndOpensTheEditor ()
	{
		// The second click finds no Start control, which shows the menu buttons are gone once
		// Start is chosen; the stored level for the loading scene is then 1, which opens the
		// editor.
		string output = Start ("menu", "click Start", "click Start", "objects loadingText", "wait 1");
		Assert.Contains ("[audio] play beep volume 1", output);
		Assert.Contains ("no control \"Start\" on screen", output);
		Assert.Contains ("loadingText (0, 0, 0)", output);
		Assert.Contains ("[scene] music_editor", output);
		Assert.Equal (1, PlayerPrefs.GetInt ("levelToLoadDuringLoadingScene"));
		Assert.Equal ("[url] http://www.jalbeza.com", Lines (Start ("menu", "click Other Apps"), "[url]").Single ());
	}

	[Fact]
	public void LoadingSceneLoadsTheStoredLevelOrTheMenu ()
	{
		// With no key stored, GetInt gives 0, and the loading scene goes to the menu; once 1 is
		// stored it opens the editor instead.
		Assert.EndsWith ("[scene] menu", Start ("loading", "wait 0.1").Trim ());
		PlayerPrefs.SetInt ("levelToLoadDuringLoadingScene", 1);
		Assert.Contains ("[scene] music_editor", Start ("loading", "wait 0.1"));
	}

	[Fact]
	public void EditorOpensOnPageOneWithEmptyLinesTheSideBarAndTools ()
	{
		// A page holds 16 steps: treble columns n_0 to n_15 and bass columns b_0 to b_15, each
		// with a child object per key, so the keys of the last column must already exist.
		string screen = Start ("music_editor", "screen");
		Assert.Contains ("Label \"Page 1 / 1\"", screen);
		Assert.Contains ("Button \"Zoom\"", screen);
		Assert.Contains ("Button \"percussion\"", screen);
		Assert.Contains ("Button \"piano\" (The piano sound.)", screen);
		Assert.Equal (Enumerable.Repeat ("rraa", 16), Enumerable.Range (0, 16).Select (Slot));
		Assert.Equal (16, musicEditor.currentBass.length);
		Assert.NotNull (GameObject.Find ("/n_15/e3"));
		Assert.NotNull (GameObject.Find ("/b_15/g4"));
	}

	[Fact]
	public void TrebleKeysPlaceChordRemoveAndChangeNotes ()
	{
		Start ("music_editor");
		Assert.Contains ("[audio] play piano c4 volume 1", Do ("press /n_3/c4"));
		Assert.Equal ("c4aa", Slot (3));
		// A placed note gets an object named from its column and key, n3c4 here, set at the height
		// of the key that made it.
		Assert.Equal (PositionOf ("/n_3/c4").y, PositionOf ("n3c4").y);
		Assert.Equal ("noteC", GameObject.Find ("/n_3/c4").GetComponent<Renderer> ().sharedMaterial.name);
		Do ("press /n_3/e4");
		Assert.Equal ("c4aa+e4aa", Slot (3));
		// Pressing a key already in the chord removes just that note and its object, and turns the
		// key back to the blank material.
		Do ("press /n_3/c4");
		Assert.Equal ("e4aa", Slot (3));
		Assert.Null (GameObject.Find ("n3c4"));
		Assert.Equal ("noteBlank", GameObject.Find ("/n_3/c4").GetComponent<Renderer> ().sharedMaterial.name);
		// Pressing a key that is already in the step while another instrument is chosen changes
		// that note's instrument code, from aa to ab, instead of removing it, and the note's icon
		// follows.
		Do ("click alarm", "press /n_3/e4");
		Assert.Equal ("e4ab", Slot (3));
		Assert.Equal ("alarm icon", GameObject.Find ("/n3e4/2d_music_note").GetComponent<Renderer> ().sharedMaterial.mainTexture.name);
	}

	[Fact]
	public void BassKeysPlaceAndRemoveNotes ()
	{
		Start ("music_editor");
		// Bass presses write only to currentBass and leave the treble step empty; after the three
		// presses that follow the removal, only e3 remains in the step.
		Assert.Contains ("[audio] play piano g3 volume 1", Do ("press /b_2/g3"));
		Assert.Equal ("g3aa", (string)musicEditor.currentBass [2]);
		Assert.NotNull (GameObject.Find ("b2g3"));
		Assert.Equal ("rraa", Slot (2));
		Do ("press /b_2/g3");
		Assert.Equal ("rraa", (string)musicEditor.currentBass [2]);
		Do ("press /b_2/g3", "press /b_2/e3", "press /b_2/g3");
		Assert.Equal ("e3aa", (string)musicEditor.currentBass [2]);
	}

	[Fact]
	public void EraserToolAndADragAfterARemovalErase ()
	{
		// With the eraser on, a drag clears the steps it passes, and clicking Eraser again turns
		// it off.
		Start ("music_editor", "press /n_0/c4", "press /n_1/c4", "press /n_2/c4", "click Eraser", "press /n_0/c4 /n_4/c4", "click Eraser");
		Assert.Equal ("rraa", Slot (0));
		Assert.Equal ("rraa", Slot (4));
		// With the eraser off, a drag whose first press removes a note goes on removing, so n_2's
		// note goes too and the empty n_3 stays empty.
		Do ("press /n_1/c4 /n_2/c4 /n_3/c4");
		Assert.Equal (Enumerable.Repeat ("rraa", 4), Enumerable.Range (0, 4).Select (Slot));
		Assert.Null (GameObject.Find ("n2c4"));
	}

	[Fact]
	public void InstrumentButtonSelectsItsCodeShowsItsIconAndPlaysThePreview ()
	{
		// beep_fm sets the code "ah" and previews on g4; the kick checked below previews on c4
		// instead.
		string output = Start ("music_editor", "click beep_fm", "screen");
		Assert.Equal ("ah", musicEditor.instrument);
		Assert.Contains ("[audio] play beep_fm g4 volume 1", output);
		Assert.Contains ("Label \"beep_fm icon\"", output);
	}

	[Fact]
	public void BottomBarSwitchesThePickerAfterTheSideFade ()
	{
		// The picker does not change at once: one second after percussion is clicked the old
		// instruments are still shown, and four seconds after it the percussion set has replaced
		// the piano button.
		Start ("music_editor", "wait 4", "click percussion", "wait 1");
		Assert.DoesNotContain ("clap_hd", Do ("screen"));
		string screen = Do ("wait 3", "screen");
		Assert.Contains ("Button \"clap_hd\" (The clap_hd sound.)", screen);
		Assert.Contains ("Button \"various\"", screen);
		Assert.DoesNotContain ("Button \"piano\"", screen);
		Assert.Contains ("[audio] play kick c4 volume 1", Do ("click kick"));
		Assert.Equal ("ae", musicEditor.instrument);
	}

	[Fact]
	public void PlayPlaysEachStepWithItsChordAndBassAndMovesTheMeters ()
	{
		Start ("music_editor", "press /n_0/c4", "press /n_0/e4", "press /b_0/g3", "press /n_1/d4");
		// Within the first 0.2 seconds, step 0 sounds its chord in written order and then its bass
		// note, while the two meters stand over the treble and bass columns.
		string output = Do ("click Play", "wait 0.2");
		Assert.Equal (new[] { "[audio] play piano c4 volume 1", "[audio] play piano e4 volume 1", "[audio] play piano g3 volume 1" }, Lines (output, "[audio]"));
		Assert.Equal (PositionOf ("n_0").x, PositionOf ("meter1").x);
		Assert.Equal (PositionOf ("b_0").x, PositionOf ("meter2").x);
		// Step 1 sounds by 0.5 seconds and not before 0.2, so at the starting tempo a step lasts
		// more than 0.2 and at most 0.5 seconds.
		Assert.Equal (new[] { "[audio] play piano d4 volume 1" }, Lines (Do ("wait 0.3"), "[audio]"));
		Assert.Equal (PositionOf ("n_1").x, PositionOf ("meter1").x);
		Assert.Contains ("Button \"Stop\"", Do ("screen"));
		Do ("click Stop", "wait 1");
		Assert.False (musicEditor.songIsPlaying);
		Assert.Contains ("Button \"Play\"", Do ("screen"));
	}

	[Fact]
	public void TempoSliderSetsTheLabelsAndTheStepTime ()
	{
		// Slider value 5 gives a step of 0.5 seconds, and 60 / 0.5 = 120 BPM; tempoSpeed takes
		// this value when Play is clicked, so it is read after the click.
		string screen = Start ("music_editor", "slide 5", "screen");
		Assert.Contains ("Label \"Tempo: 5\"", screen);
		Assert.Contains ("Label \"BPM 120\"", screen);
		Do ("click Play");
		Assert.Equal (0.5f, musicEditor.tempoSpeed);
	}

	[Fact]
	public void ClickingABarMovesTheMetersAndTheStartOfPlay ()
	{
		// Pressing 01bar moves meter1 to that bar, and Play then starts there: the a3 of step 4 is
		// the only sound in the Play frame, so steps 0 to 3 are skipped.
		Start ("music_editor", "press /n_4/a3", "press 01bar");
		Assert.Equal (PositionOf ("01bar").x, PositionOf ("meter1").x);
		Assert.Equal ("[audio] play piano a3 volume 1", Lines (Do ("click Play"), "[audio]").Single ());
	}

	[Fact]
	public void NewLineButtonAndWorldButtonAddAPage ()
	{
		// New Line adds 16 steps to both lines and shows the new page; its columns run up to n_31.
		Assert.Contains ("Label \"Page 2 / 2\"", Start ("music_editor", "click New Line", "screen"));
		Assert.NotNull (GameObject.Find ("n_31"));
		// After a two-second wait the addLineButton object in the scene does the same, giving 3
		// pages and 48 steps in each line.
		Assert.Contains ("Label \"Page 3 / 3\"", Do ("wait 2", "press addLineButton", "screen"));
		Assert.Equal (48, musicEditor.currentSong.length);
		Assert.Equal (48, musicEditor.currentBass.length);
	}

	[Fact]
	public void MoveUpDownAndArrowKeysChangePageWithAGlide ()
	{
		Start ("music_editor", "click New Line", "click New Line", "wait 2");
		// Page changes glide: just after the key the camera is still below -45, and three seconds
		// later it rests at -45, page 2's height.
		Assert.Contains ("Label \"Page 2 / 3\"", Do ("key up", "screen"));
		Assert.True (PositionOf ("Main Camera").y < -45);
		Do ("wait 3");
		Assert.Equal (-45, PositionOf ("Main Camera").y, 1);
		// Two Move Up clicks from page 2 end on page 1, whose columns, such as n_0, are built
		// again.
		Assert.Contains ("Label \"Page 1 / 3\"", Do ("click Move Up", "click Move Up", "screen"));
		Assert.NotNull (GameObject.Find ("n_0"));
		Assert.Contains ("Label \"Page 2 / 3\"", Do ("key down", "screen"));
		Do ("wait 3");
		Assert.Equal (-45, PositionOf ("Main Camera").y, 1);
	}

	[Fact]
	public void ClearAllEmptiesTheSongAfterTheFade ()
	{
		// After the fade, Clear All leaves one empty page of 16 steps with its note objects gone,
		// and the editor still takes new notes afterwards.
		Start ("music_editor", "press /n_0/c4", "click New Line", "wait 2", "click New Line", "wait 2", "click Clear All", "wait 4");
		Assert.Equal (Enumerable.Repeat ("rraa", 16), Enumerable.Range (0, 16).Select (Slot));
		Assert.Equal (16, musicEditor.currentSong.length);
		Assert.Null (GameObject.Find ("n0c4"));
		Assert.Contains ("Label \"Page 1 / 1\"", Do ("screen"));
		Do ("click Clear All", "wait 4", "press /n_1/c4");
		Assert.Equal ("c4aa", Slot (1));
		Assert.Contains ("Label \"Page 1 / 1\"", Do ("screen"));
		// Clearing while paused partway through the song must still let the next Play start
		// cleanly, with no exception and the meter back at step 0.
		Start ("music_editor", "click New Line", "wait 2", "click Play", "wait 5.5", "click Pause", "click Clear All", "wait 4");
		Assert.DoesNotContain ("[exception]", Do ("click Play"));
		Assert.Equal (PositionOf ("n_0").x, PositionOf ("meter1").x);
	}

	[Fact]
	public void ExportShowsTheSongAndSavesIntoSlotsOneToFiveInTurn ()
	{
		string screen = Start ("music_editor", "press /n_0/c4", "press /b_1/e3", "click Export", "screen");
		// The export text is the title, a 7, the 16 treble codes, a Line2 marker and then the 16
		// bass codes, all joined by commas.
		string song = "Song Title,7,c4aa" + string.Concat (Enumerable.Repeat (",rraa", 15)) + ",Line2,rraa,e3aa" + string.Concat (Enumerable.Repeat (",rraa", 14));
		Assert.Contains ("TextArea \"" + song + "\"", screen);
		Assert.Contains ("Label \"savedID 1\"", Do ("click Save", "screen"));
		Assert.Equal (song, PlayerPrefs.GetString ("savedID 1"));
		// After six saves the label reads savedID 1 again, because the slots run from 1 to 5 and
		// the sixth save wraps back to slot 1.
		Assert.Contains ("Label \"savedID 1\"", Do ("click Save", "click Save", "click Save", "click Save", "click Save", "screen"));
		Assert.True (PlayerPrefs.HasKey ("savedID 5"));
		Do ("click Delete ALL");
		Assert.False (PlayerPrefs.HasKey ("savedID 1") || PlayerPrefs.HasKey ("lastIDSaved"));
		Do ("click Close");
		Assert.False (GameObject.Find ("HUD").GetComponent<editor_HUD> ().comp_editor_text_export.active);
		Assert.False (musicEditor.hasMenu);
	}

	[Fact]
	public void ImportListsTheSavedSlotsAndLoadsOneBack ()
	{
		Assert.Contains ("Label \"No Found Saved Data\"", Start ("music_editor", "click Import", "screen"));
		Do ("click Close", "click New Line", "wait 2", "press /n_17/d4", "press /b_16/f3", "click Export", "click Save", "click Close");
		// Start again resets the statics but keeps the PlayerPrefs file, as a relaunch would, so
		// the slot saved above survives.
		string screen = Start ("music_editor", "click Import", "screen");
		Assert.Contains ("Button \"savedID 1\"", screen);
		Assert.Contains ("Label \"Page 1 / 2\"", Do ("click savedID 1", "wait 4", "screen"));
		Assert.Equal ("d4aa", Slot (17));
		Assert.Equal ("f3aa", (string)musicEditor.currentBass [16]);
		Assert.Equal (PositionOf ("/n_17/d4").y, PositionOf ("n17d4").y);
		Assert.True (GameObject.Find ("/b_16/f3").GetComponent<basslineScript> ().onOff);
		// This record has 20 treble codes and a single bass code, yet it loads as two pages with a
		// 32-step bass line, and the note at step 19 gets its object.
		PlayerPrefs.SetString ("savedID 2", "Song,7" + string.Concat (Enumerable.Repeat (",rraa", 19)) + ",d4aa,Line2,e3aa");
		Assert.Contains ("Label \"Page 1 / 2\"", Do ("click Import", "click savedID 2", "wait 4", "screen"));
		Assert.Equal (32, musicEditor.currentBass.length);
		Assert.NotNull (GameObject.Find ("n19d4"));
	}

	[Fact]
	public void OptionsResumeClosesThePanelAndMainMenuLoadsTheMenu ()
	{
		Start ("music_editor", "click Options", "click Resume");
		Assert.False (musicEditor.hasMenu);
		Assert.False (GameObject.Find ("HUD").GetComponent<editor_HUD> ().comp_editor_options.active);
		Assert.Contains ("[scene] menu", Do ("click Options", "click Main Menu"));
	}

	[Fact]
	public void ZoomTogglesTheCameraSizeButNotWhileAMenuIsOpen ()
	{
		// Zoom switches the orthographic size from the starting 20 to 30 and back; while the
		// export panel is open, the click changes nothing.
		Start ("music_editor", "click Zoom");
		Assert.Equal (30, Camera.main.orthographicSize);
		Do ("click Zoom");
		Assert.Equal (20, Camera.main.orthographicSize);
		Do ("click Export", "click Zoom");
		Assert.Equal (20, Camera.main.orthographicSize);
	}
}
