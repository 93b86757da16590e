/*
 * Pressing asks the panel switcher to show the "powerup" panel.
 */
using UnityEngine;

public class BuyPowerupsButton : MonoBehaviour {
	
	public GameObject powerup;
	
	void OnPress(bool isDown){
		if (isDown) {
			PanelSwitcher.instance.ShowPanel("powerup");
		}
	}

}
