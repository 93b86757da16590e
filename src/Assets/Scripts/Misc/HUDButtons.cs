/*
 * Routes a HUD button press to the game. Depending on action, it fires, uses a power-up, revives,
 * pauses or resumes, loads a scene, or sets steering or braking input. Releasing a left or right
 * button resets the steering direction to 0, and releasing any button clears brake.
 */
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
		// While brake is held, the speed multiplier is set to 0.5 every frame.
		if(brake)
		{
			GameManager.instance.speedMultiplier = 0.5f;
		}
	}
	
	void OnPress(bool isDown){
		if (isDown) {
			if (action == Action.shoot) {
				GameManager.instance.playerCarBehaviour.Shoot();
			}
			else if (action == Action.nitro) {
				if(!GameManager.instance.pause){
					BonusManager.instance.UseNitro();
				}
			}
			else if (action == Action.nuke) {
				if(!GameManager.instance.pause){					
					BonusManager.instance.UseNuke();
				}
			}
			else if (action == Action.revive) {					
				if(GameManager.instance.playerHP <= 0){
					BonusManager.instance.UseLife();					
				}
			}
			else if (action == Action.pause) {								
				GameManager.instance.pause = true;
				HUD.instance.pause.gameObject.SetActive(true);
				HUD.instance.hud.gameObject.SetActive(false);
			}
			else if (action == Action.resume) {
				
				// Resume hides the pause panel but unpauses only when the player is alive.
				if(GameManager.instance.playerHP > 0){
				GameManager.instance.pause = false;
				}
				HUD.instance.pause.gameObject.SetActive(false);
				HUD.instance.hud.gameObject.SetActive(true);
			}
			else if (action == Action.restart) {
				Application.LoadLevel("lelevel 10 - city");
			}else
			if (action == Action.home) {
				Application.LoadLevel("main menu");
			}else if (action == Action.left){
				PlayerInput.instance.buttonDirection = -1;
			}else if (action == Action.right){
				PlayerInput.instance.buttonDirection = 1;
			}
			else if (action == Action.down){
				brake = true;
			}
		} else {
			if (action == Action.left || action == Action.right)
				PlayerInput.instance.buttonDirection = 0;
			brake = false;
		}
	}
}
