using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class PlayerName : UnityEngine.MonoBehaviour
{
	public PlayerName() {}

	public virtual void Start()
	{
		// The cast fails at runtime if this GameObject has no TextMesh component.
		var text = (TextMesh)GetComponent(typeof(TextMesh));
		// If "registeredName" was never saved, PlayerPrefs returns an empty string, so the label
		// is blank.
		text.text = PlayerPrefs.GetString("registeredName");
	}

	public virtual void Update() {}

	public virtual void Main() {}
}
