using UnityEngine;

public class BuyPowerupsButton : MonoBehaviour {
	
	public GameObject powerup;
	
	void OnPress(bool isDown){
		if (isDown) {
			SingletonBehaviour<PanelSwitcher>.instance.ShowPanel("powerup");
		}
	}

}
