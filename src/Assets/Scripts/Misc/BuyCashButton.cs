/*
 * On press-down, requests a purchase of remoteName and, once paid, adds amount to the saved "tg"
 * total and refreshes PanelCash.
 */
using UnityEngine;

public class BuyCashButton : MonoBehaviour {

	public int amount;
	public string remoteName = string.Empty;
	
	void OnPress(bool isDown){
		if (isDown) {
			Billing.Purchase(remoteName, delegate(bool paid) {
				if (paid) {
					PlayerPrefs.SetInt("tg", PlayerPrefs.GetInt("tg", 0) + amount);
					PanelCash.instance.UpdateStats();
				}
			});
		}
	}
}
