/*
 * Checks the behaviour the jobs depend on, each test starting the editor fresh: pause and loop
 * timing, Space as a play toggle that first stops the sound, playback of chords and unknown codes
 * from imported text, far page jumps, and a refusal during a fade.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on: playback, far jumps, fades and imported data.</summary>
public class RuleTests : Session
{
	[Fact]
	public void PauseKeepsTheCursorAndLoopStartsOverAfterTheLastStep ()
	{
		// Pausing at 0.4 seconds keeps the cursor, so Resume goes on to step 5's e4 and does not
		// replay c4; without Loop, play stops after the last of the 16 steps within 5.5 seconds,
		// and with Loop, c4 sounds twice in that time.
		Start ("music_editor", "press /n_0/c4", "press /n_5/e4", "click Play", "wait 0.4", "click Pause", "wait 1");
		Assert.True (musicEditor.hasPause);
		Assert.Equal ("[audio] play piano e4 volume 1", Lines (Do ("click Resume", "wait 0.7"), "[audio]").Single ());
		Do ("click Stop", "wait 1");
		Assert.Equal (new[] { "[audio] play piano c4 volume 1", "[audio] play piano e4 volume 1" }, Lines (Do ("click Play", "wait 5.5"), "[audio]"));
		Assert.False (musicEditor.songIsPlaying);
		Assert.Equal (2, Lines (Do ("click Loop", "click Play", "wait 5.5"), "[audio] play piano c4").Length);
	}

	[Fact]
	public void SpaceCutsOffTheSoundAndTogglesPlay ()
	{
		Start ("music_editor", "press /n_0/c4", "press /n_1/d4", "press /n_2/e4", "press /n_3/f4");
		Assert.Equal (new[] { "[audio] stop", "[audio] play piano c4 volume 1" }, Lines (Do ("key space", "wait 0.1"), "[audio]"));
		Assert.Equal (new[] { "[audio] stop", "[audio] play piano d4 volume 1", "[audio] play piano e4 volume 1" }, Lines (Do ("key space", "key space", "wait 0.4"), "[audio]"));
		Assert.True (musicEditor.songIsPlaying);
		Do ("key space", "wait 0.5");
		Assert.False (musicEditor.songIsPlaying);
	}

	[Fact]
	public void AStepPlaysAChordWholeAndAnUnknownCodeOnThePiano ()
	{
		// The import keeps the unknown code zz but draws it with the piano icon and plays it on
		// the piano, while a chord step plays each note on its own instrument.
		PlayerPrefs.SetString ("savedID 1", "Song,7,c4zz,d4ab+e4ac" + string.Concat (Enumerable.Repeat (",rraa", 14)) + ",Line2,e3aa" + string.Concat (Enumerable.Repeat (",rraa", 15)));
		Start ("music_editor", "click Import", "click savedID 1", "wait 4");
		Assert.Equal ("piano icon", GameObject.Find ("/n0c4/2d_music_note").GetComponent<Renderer> ().sharedMaterial.mainTexture.name);
		Assert.Equal (new[] { "[audio] play piano c4 volume 1", "[audio] play piano e3 volume 1", "[audio] play alarm d4 volume 1", "[audio] play eping e4 volume 1" },
			Lines (Do ("click Play", "wait 1"), "[audio]"));
	}

	[Fact]
	public void NewLineFarFromTheViewAddsDataOnlyAndJumpsThereWithAFade ()
	{
		// Adding a line while viewing page 1 of 2 fades and jumps to the new page 3, where the
		// camera rests at -75 and columns from n_16 exist, while page 1's n_0 is gone.
		Start ("music_editor", "click New Line", "wait 2", "click Move Up", "wait 3", "click New Line");
		Assert.True (musicEditor.isFading);
		Assert.Equal (48, musicEditor.currentSong.length);
		Assert.Contains ("Label \"Page 3 / 3\"", Do ("wait 2", "screen"));
		Assert.Equal (-75, PositionOf ("Main Camera").y, 1);
		Assert.NotNull (GameObject.Find ("n_32"));
		Assert.NotNull (GameObject.Find ("n_16"));
		Assert.Null (GameObject.Find ("n_0"));
	}

	[Fact]
	public void NewLineIsRefusedWhileTheScreenFades ()
	{
		Start ("music_editor", "click Clear All", "click New Line");
		Assert.Equal (1, musicEditor.totalLines);
		Assert.Equal (16, musicEditor.currentSong.length);
	}
}
