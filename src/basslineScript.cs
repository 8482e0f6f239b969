/*
 * When setNote is called, the editor's static eraser flag, current instrument and firstClick value
 * decide whether this bass note cell turns on, turns off or stays as it is. On any change it
 * passes the parent noteEditor's note number, its name, its instrument and its position to
 * musicEditor.writeBass, then paints the cell with the instrument's note material or the blank
 * one.
 */
using UnityEngine;

[System.Serializable]
public class basslineScript : MonoBehaviour
{
	public string myInstrument;

	public bool onOff;

	private bool activate;

	public virtual void setNote ()
	{
		if (!onOff && !musicEditor.hasEraser) {
			onOff = true;
			activate = true;
		} else if (onOff && musicEditor.hasEraser) {
			onOff = false;
			activate = true;
		} else if (myInstrument != musicEditor.instrument && !musicEditor.hasEraser) {
			onOff = true;
			activate = true;
		} else if (onOff && musicEditor.firstClick != 2) {
			activate = true;
			onOff = false;
		}
		if (activate) {
			var xPos = gameObject.transform.position.x;
			var yPos = gameObject.transform.position.y;
			var parentBlock = (noteEditor)transform.parent.GetComponent ("noteEditor");
			var noteNumber = parentBlock.noteNumber;
			myInstrument = musicEditor.instrument;
			musicEditor.currentNoteLine = gameObject.name;
			var controller = GameObject.Find ("musicController");
			var ActiveMusicEditor = (musicEditor)controller.GetComponent ("musicEditor");
			writeKey (ActiveMusicEditor, noteNumber, xPos, yPos);
			if (onOff) {
				gameObject.GetComponent<Renderer> ().material = ActiveMusicEditor.noteColor (gameObject.name);
			} else {
				gameObject.GetComponent<Renderer> ().material = ActiveMusicEditor.noteBlank;
			}
			// Cleared so the next call decides afresh.
			activate = false;
		}
	}

	/// <summary>
	/// Stores the key in the bass line; notelineScript, the treble twin, writes the treble line.
	/// </summary>
	public virtual void writeKey (musicEditor ActiveMusicEditor, int noteNumber, float xPos, float yPos)
	{
		ActiveMusicEditor.writeBass (noteNumber, gameObject.name, myInstrument, xPos, yPos);
	}
}
