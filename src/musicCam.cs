/*
 * While the static hasNewLine flag is set, the camera eases toward newLinePos each frame at a rate
 * scaled by smooth.
 */
using UnityEngine;

[System.Serializable]
public class musicCam : MonoBehaviour
{
	[System.NonSerialized]
	public static bool hasNewLine;

	[System.NonSerialized]
	public static Vector3 newLinePos = new Vector3 ();

	[System.NonSerialized]
	public static Vector3 startPos = new Vector3 ();

	public float smooth;

	public virtual void Start ()
	{
		Debug.Log ("Camera ratio : " + GetComponent<Camera> ().aspect);
	}

	public virtual void Update ()
	{
		if (hasNewLine) {
			transform.position = Vector3.Lerp (transform.position, newLinePos, Time.deltaTime * smooth);
			// Only the vertical gap ends the glide, leaving x and z wherever the Lerp has them.
			var distance = Mathf.Abs (transform.position.y - newLinePos.y);
			if (distance <= 0.001f) {
				hasNewLine = false;
				Debug.Log ("Camera lerp made IT !!");
			}
		}
	}
}
