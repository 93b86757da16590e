/*
 * On press-down, shows the "start" panel through PanelSwitcher and also activates its upgrade
 * object.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {

	void OnPress (bool isDown)
    {
        if (isDown)
        {
            PanelSwitcher.instance.ShowPanel("start");
            PanelSwitcher.instance.upgrade.SetActive(true);
        }
	}
}
