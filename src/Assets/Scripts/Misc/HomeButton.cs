/*
 * Pressing asks the panel switcher to show the "menu" panel.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {

	void OnPress(bool isDown){
		if (isDown) {
			PanelSwitcher.instance.ShowPanel("menu");		
		}		
	}
}
