/*
 * Loading-scene script that, on Start, reads a level index from PlayerPrefs, logs it, then loads
 * that level by build index.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class loading : MonoBehaviour
{
	public virtual void Start()
	{
		Debug.Log("[loadingScene] [start] levelToLoadDuringLoadingScene = " + PlayerPrefs.GetInt("levelToLoadDuringLoadingScene"));
		// GetInt returns 0 when the key was never set.
		Application.LoadLevel(PlayerPrefs.GetInt("levelToLoadDuringLoadingScene"));
	}
}
