using UnityEngine;

/// <summary>
/// The note block's component (the noteSection and bassSection prefabs). musicEditor sets the
/// block's slot index here, and the key scripts read it from their parent.
/// </summary>
[System.Serializable]
public class noteEditor : MonoBehaviour
{
	public int noteNumber;
}
