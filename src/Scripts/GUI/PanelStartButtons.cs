/*
 * Handles presses on the start screen's buttons according to the action chosen in the inspector,
 * mostly by asking PanelSwitcher for a named panel, but also changing the selected car through
 * PanelStart, starting the buy flow, or loading level 1 to play.
 */
using UnityEngine;

public class PanelStartButtons : MonoBehaviour {
	public enum Action {getCash, powerups, getFreeCash, left, right, upgrade, buy, play, more};
	public GameObject bot;
	//Buttons
	public Action action;
	
	void OnPress (bool isDown)
	{
		// Acts on press-down only; release events are ignored.
		if (isDown)
		{
			switch (action)
			{
			// Car switching is bracketed by showing "powerup" and then "upgrade", so the upgrade
			// panel is the one left showing after the change.
			case (Action.left):
                PanelSwitcher.instance.ShowPanel("powerup");
				PanelStart.instance.PrevCar();
                PanelSwitcher.instance.ShowPanel("upgrade");
				break;
			case (Action.right):
                PanelSwitcher.instance.ShowPanel("powerup");
				PanelStart.instance.NextCar();
                PanelSwitcher.instance.ShowPanel("upgrade");
				break;
			case (Action.getCash):
                PanelSwitcher.instance.ShowPanel("cash");
				break;
			case (Action.powerups):
                PanelSwitcher.instance.ShowPanel("powerup");
				break;
			case (Action.getFreeCash):
                PanelSwitcher.instance.ShowPanel("free");
				break;
			case (Action.upgrade):
                PanelSwitcher.instance.ShowPanel("upgrade");
				break;
			case (Action.more):
                PanelSwitcher.instance.ShowPanel("more");
				break;
			case (Action.play):
				Application.LoadLevel(1);
				break;
			case (Action.buy):
				PanelStart.instance.UnlockCar();
				break;
			}
		}
	}
}
