using UnityEngine;

/// <summary>
/// On the object tagged DBController.
/// </summary>
[System.Serializable]
public class HighScores_js : MonoBehaviour {

	/// <summary>
	/// Writes the saved upgrade levels and gems to disk.
	/// </summary>
	public void saveUpgrades(){
		PlayerPrefs.Save();
	}
}
