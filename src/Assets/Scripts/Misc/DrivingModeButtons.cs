/*
 * Pressing stores the chosen mode in "steering" (accel 0, touch 1, wheel 2; TouchSteering allows
 * dragging only for 2) and refreshes the menu buttons.
 */
using UnityEngine;

public class DrivingModeButtons : MonoBehaviour {

	public enum DrivingMode{touch,wheel,accel};
	public DrivingMode drivingMode;
	
	void OnPress(bool isDown){
		if (isDown) {
			if(drivingMode == DrivingMode.accel)
			{
				PlayerPrefs.SetInt("steering",0);
			}else if(drivingMode == DrivingMode.touch)
			{
				PlayerPrefs.SetInt("steering",1);
			}else
			{
				PlayerPrefs.SetInt("steering",2);
			}		
			PanelMenu.instance.UpdateButtons();
		}
	}
}
