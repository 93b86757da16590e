/*
 * Pressing opens a store page in a new browser window through JavaScript.
 */
using UnityEngine;

public class AppStore : MonoBehaviour {

	void OnPress(bool isDown){
		if (isDown) {
			Application.ExternalEval("window.open('https://itunes.apple.com/us/app/traffic-bandits/idYOUR_APP_ID?mt=8','Window title')");
		}
	}
}
