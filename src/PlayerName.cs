using UnityEngine;
[System.Serializable]
public class PlayerName : UnityEngine.MonoBehaviour
{
	public PlayerName() {}

	public virtual void Start()
	{
		// The cast fails at runtime if this GameObject has no TextMesh component.
		var text = (TextMesh)GetComponent(typeof(TextMesh));
		// Login saves the typed name as "Player Name"; until then the label is blank.
		text.text = PlayerPrefs.GetString("Player Name");
	}

	public virtual void Update() {}

	public virtual void Main() {}
}
