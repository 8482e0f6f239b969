/*
 * On click, has the musicController's musicEditor create a line and then a bass line.
 */
using UnityEngine;

[System.Serializable]
public class addLineButton : MonoBehaviour
{
	public virtual void Update ()
	{
	}

	public virtual void OnMouseDown ()
	{
		var controller = GameObject.Find ("musicController");
		var ActiveMusicEditor = (musicEditor)controller.GetComponent ("musicEditor");
		ActiveMusicEditor.createLine ();
		ActiveMusicEditor.createBassLine ();
	}
}
