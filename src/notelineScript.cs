using UnityEngine;

/// <summary>
/// The component on each treble key of a note block (tag "note1"): the same fields and setNote
/// rules as basslineScript, writing the key into the treble line.
/// </summary>
[System.Serializable]
public class notelineScript : basslineScript
{
	public override void writeKey (musicEditor ActiveMusicEditor, int noteNumber, float xPos, float yPos)
	{
		ActiveMusicEditor.writeNote (noteNumber, gameObject.name, myInstrument, xPos, yPos);
	}
}
