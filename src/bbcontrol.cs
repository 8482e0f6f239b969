using UnityEngine;

/// <summary>
/// Receives editor_HUD's onZoom message (the Zoom button): toggles the main camera between its
/// own size and the HUD's zoom size.
/// </summary>
[System.Serializable]
public class bbcontrol : MonoBehaviour
{
	public editor_HUD hud;

	private float ownSize;

	private bool zoomed;

	public virtual void onZoom ()
	{
		if (!zoomed) {
			ownSize = hud.mainCam.orthographicSize;
			hud.mainCam.orthographicSize = hud.isIPAD ? hud.BBOrtografSizeCameraIPAD : hud.BBOrtografSizeCamera;
		} else {
			hud.mainCam.orthographicSize = ownSize;
		}
		zoomed = !zoomed;
	}
}
