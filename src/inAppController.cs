using UnityEngine;

/// <summary>
/// Receives menuButtonsRemoveAds' messages and asks the store for each product; an unpaid answer
/// changes nothing.
/// </summary>
[System.Serializable]
public class inAppController : MonoBehaviour {

	public void removeAds(){
		if (InAppBilling.Purchase("removeAds")) PlayerPrefs.SetInt("RemoveAds", 1);
	}

	public void gems10(){
		if (InAppBilling.Purchase("gems10")) PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency") + 10);
	}

	public void gems30(){
		if (InAppBilling.Purchase("gems30")) PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency") + 30);
	}
}
