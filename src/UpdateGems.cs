using UnityEngine;

/// <summary>
/// Shows the saved currency; reading it every frame keeps the text current after any purchase.
/// </summary>
public class updateGems : MonoBehaviour {
	public TextMesh gemCount;
	// Use this for initialization
	void Start () {
		gemCount = GetComponent(typeof(TextMesh)) as TextMesh;
	}
	
	// Update is called once per frame
	void Update () {
		gemCount.text = PlayerPrefs.GetInt("Currency") + "";
	}
}
