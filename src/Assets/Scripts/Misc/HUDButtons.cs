using UnityEngine;

public class HUDButtons : MonoBehaviour {
	public enum Action{nitro,shoot,nuke,revive,
										 pause,home,resume,restart,
										 left,right,down};
	

	
	public Action action;
	public bool brake;
	
	void Start(){
	}
	
	void Update(){
		if(brake)
		{
			SingletonBehaviour<GameManager>.instance.speedMultiplier = 0.5f;
		}
	}
	
	void OnPress(bool isDown){
		if (isDown) {
			if (action == Action.shoot) {
				SingletonBehaviour<GameManager>.instance.playerCarBehaviour.Shoot();
			}
			else if (action == Action.nitro) {
				if(!SingletonBehaviour<GameManager>.instance.pause){
					SingletonBehaviour<BonusManager>.instance.UseNitro();
				}
			}
			else if (action == Action.nuke) {
				if(!SingletonBehaviour<GameManager>.instance.pause){					
					SingletonBehaviour<BonusManager>.instance.UseNuke();
				}
			}
			else if (action == Action.revive) {					
				if(SingletonBehaviour<GameManager>.instance.playerHP <= 0){
					SingletonBehaviour<BonusManager>.instance.UseLife();					
				}
			}
			else if (action == Action.pause) {								
				SingletonBehaviour<GameManager>.instance.pause = true;
				SingletonBehaviour<HUD>.instance.pause.gameObject.SetActive(true);
				SingletonBehaviour<HUD>.instance.hud.gameObject.SetActive(false);
			}
			else if (action == Action.resume) {
				
				if(SingletonBehaviour<GameManager>.instance.playerHP > 0){
				SingletonBehaviour<GameManager>.instance.pause = false;
				}
				SingletonBehaviour<HUD>.instance.pause.gameObject.SetActive(false);
				SingletonBehaviour<HUD>.instance.hud.gameObject.SetActive(true);
			}
			else if (action == Action.restart) {
				Application.LoadLevel("lelevel 10 - city");
			}else
			if (action == Action.home) {
				Application.LoadLevel("main menu");
			}else if (action == Action.left){
				SingletonBehaviour<PlayerInput>.instance.buttonDirection = -1;
			}else if (action == Action.right){
				SingletonBehaviour<PlayerInput>.instance.buttonDirection = 1;
			}
			else if (action == Action.down){
				brake = true;
			}
		} else {
			if (action == Action.left || action == Action.right)
				SingletonBehaviour<PlayerInput>.instance.buttonDirection = 0;
			brake = false;
		}
	}
}
