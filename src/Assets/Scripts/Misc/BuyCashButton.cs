using UnityEngine;

public class BuyCashButton : MonoBehaviour {

	public int amount;
	public string remoteName = string.Empty;
	
	void OnPress(bool isDown){
		if (isDown) {
	
		}
	}
}
