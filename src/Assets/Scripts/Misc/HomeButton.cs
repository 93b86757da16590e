using UnityEngine;

public class HomeButton : MonoBehaviour {

	void OnPress(bool isDown){
		if (isDown) {
			SingletonBehaviour<PanelSwitcher>.instance.ShowPanel("menu");		
		}		
	}
}
