using UnityEngine;

/// <summary>
/// The component on "instrument_piano": the SoundSet of every instrument that the pickers and
/// musicEditor.findTextureSet name, and the playback of what musicEditor asks for, through the
/// AudioSource on this object.
/// </summary>
[System.Serializable]
public class music_loader : MonoBehaviour
{
	/// <summary>
	/// Set by musicEditor to stop what sounds; cleared once served.
	/// </summary>
	[System.NonSerialized]
	public static bool cutOff;

	public SoundSet piano;

	public SoundSet alarm;

	public SoundSet eping;

	public SoundSet snare;

	public SoundSet kick;

	public SoundSet clap_hd;

	public SoundSet badumm;

	public SoundSet beep_fm;

	public SoundSet beeparca;

	public SoundSet beepbass;

	public SoundSet beepdoub;

	public SoundSet beepjazz;

	public SoundSet beepkind;

	public SoundSet beepmult;

	public SoundSet beeppure;

	public SoundSet beeprobo;

	public SoundSet beepspac;

	public SoundSet hit;

	public SoundSet oomph;

	public SoundSet sonar;

	public SoundSet steelyec;

	public SoundSet synthhor;

	public SoundSet tenorsax;

	public SoundSet towerclo;

	public SoundSet voicehi;

	public SoundSet whoosh;

	public SoundSet hollowdrum;

	public SoundSet scratch;

	public SoundSet snap;

	public SoundSet voicewhat;

	public SoundSet whistler;

	public SoundSet bugwater;

	public SoundSet laser;

	public SoundSet rave;

	public SoundSet squelb;

	public SoundSet synthbass;

	public SoundSet technostab;

	public SoundSet zap;

	public SoundSet basslap;

	public SoundSet heavyg;

	public SoundSet steelg;

	public SoundSet hat;

	public SoundSet chiphat;

	public SoundSet chipk;

	public SoundSet chipkick;

	public SoundSet gboy;

	public SoundSet triforce;

	/// <summary>
	/// Serves musicEditor's requests once each: the preview note of playTest, and one step of
	/// playSong, every treble and bass note of the step together.
	/// </summary>
	public virtual void Update ()
	{
		if (cutOff) {
			GetComponent<AudioSource> ().Stop ();
			cutOff = false;
		}
		if (musicEditor.instrumentHasTest) {
			playNote (musicEditor.myNote + musicEditor.noteSound);
			musicEditor.instrumentHasTest = false;
		}
		if (musicEditor.instrumentHasPlay) {
			for (int n = 0; n < musicEditor.noteArrayLength; n++) {
				playNote ((string)musicEditor.noteArray [n]);
			}
			for (int b = 0; b < musicEditor.bassArrayLength; b++) {
				playNote ((string)musicEditor.bassArray [b]);
			}
			musicEditor.instrumentHasPlay = false;
		}
	}

	/// <summary>
	/// Plays one note: a two-character key, such as "c4", then a two-character instrument code,
	/// such as "aa". Rests ("rr") are silent.
	/// </summary>
	public virtual void playNote (string note)
	{
		string key = note.Substring (0, 2);
		if (key == "rr") {
			return;
		}
		SoundSet set = findSoundSet (note.Substring (2));
		AudioClip clip = null;
		switch (key)
		{
			case "a4": clip = set.a4;break;
			case "b4": clip = set.b4;break;
			case "c4": clip = set.c4;break;
			case "d4": clip = set.d4;break;
			case "e4": clip = set.e4;break;
			case "f4": clip = set.f4;break;
			case "g4": clip = set.g4;break;
			case "a3": clip = set.a3;break;
			case "b3": clip = set.b3;break;
			case "c3": clip = set.c3;break;
			case "d3": clip = set.d3;break;
			case "e3": clip = set.e3;break;
			case "f3": clip = set.f3;break;
			case "g3": clip = set.g3;break;
		}
		GetComponent<AudioSource> ().PlayOneShot (clip, set.myVolume);
	}

	/// <summary>
	/// The same mapping as musicEditor.findTextureSet: unknown codes fall back to the piano.
	/// </summary>
	public virtual SoundSet findSoundSet (string instrument)
	{
		SoundSet set = null;
		switch (instrument)
		{
			case "aa": set = piano;break;
			case "ab": set = alarm;break;
			case "ac": set = eping;break;
			case "ad": set = snare;break;
			case "ae": set = kick;break;
			case "af": set = clap_hd;break;
			case "ag": set = badumm;break;
			case "ah": set = beep_fm;break;
			case "ai": set = beeparca;break;
			case "aj": set = beepbass;break;
			case "ak": set = beepdoub;break;
			case "al": set = beepjazz;break;
			case "am": set = beepkind;break;
			case "an": set = beepmult;break;
			case "ao": set = beeppure;break;
			case "ap": set = beeprobo;break;
			case "aq": set = beepspac;break;
			case "ar": set = hit;break;
			case "as": set = oomph;break;
			case "at": set = sonar;break;
			case "au": set = steelyec;break;
			case "av": set = synthhor;break;
			case "aw": set = tenorsax;break;
			case "ay": set = towerclo;break;
			case "az": set = voicehi;break;
			case "ba": set = whoosh;break;
			case "bc": set = hollowdrum;break;
			case "bd": set = scratch;break;
			case "be": set = snap;break;
			case "bf": set = voicewhat;break;
			case "bg": set = whistler;break;
			case "bh": set = bugwater;break;
			case "bi": set = laser;break;
			case "bj": set = rave;break;
			case "bk": set = squelb;break;
			case "bl": set = synthbass;break;
			case "bm": set = technostab;break;
			case "bn": set = zap;break;
			case "bo": set = basslap;break;
			case "bp": set = heavyg;break;
			case "bq": set = steelg;break;
			case "br": set = hat;break;
			case "bs": set = chiphat;break;
			case "bt": set = chipk;break;
			case "bu": set = chipkick;break;
			case "bv": set = gboy;break;
			case "bw": set = triforce;break;
			default : set = piano;break;
		}
		return set;
	}
}
