/*
 * Draws a fade texture over the right-hand tool panel below the top 150 pixels. Its opacity moves
 * each frame toward 1 or 0 according to the static fadeDir, which editor_HUD sets, and editor_HUD
 * waits for alpha to reach 1.
 */
using System;
using UnityEngine;

[Serializable]
public class editor_fade : MonoBehaviour {
	[NonSerialized]
	public static float alpha = 1;
	[NonSerialized]
	public static int fadeDir = -1;
	private float hudX_percent = 0.15f;
	private float screenX = Screen.width;
	private float hudX = Screen.width * 0.15f;
	private int screenY = Screen.height;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;
	private int drawDepth = -1000;
	public virtual void OnGUI() {
		// At the default fadeSpeed of 0.3, a full fade takes about 3.3 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		Color fadeColor = GUI.color;
		fadeColor.a = alpha;
		GUI.color = fadeColor;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(screenX - hudX, 150, hudX, screenY - 150), fadeOutTexture);
	}
	
}
