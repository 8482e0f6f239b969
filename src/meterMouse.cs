/*
 * A click reads the first two characters of the object's name as digits, turns them into a step
 * number and moves the play meter to this object.
 */
using UnityEngine;

[System.Serializable]
public class meterMouse : MonoBehaviour
{
	public virtual void OnMouseDown ()
	{
		var n1 = gameObject.name.Substring (0, 1);
		var n2 = gameObject.name.Substring (1, 1);
		var n1C = int.Parse (n1);
		var n2C = int.Parse (n2);
		// For example, a name starting "23" gives 2*16 + 3*4 = 44.
		var numberSelect = ((n1C * 16) + (n2C * 4));
		var ActiveController = GameObject.Find ("musicController");
		var activeMusicEditor = (musicEditor)ActiveController.GetComponent ("musicEditor");
		Debug.Log ("my Number is " + numberSelect);
		activeMusicEditor.movePlayMeter (gameObject.transform.position, gameObject.transform.position, numberSelect);
	}
}
