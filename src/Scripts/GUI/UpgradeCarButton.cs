/*
 * On press-down, asks PanelSwitcher to show the "upgrade" panel.
 */
using UnityEngine;

public class UpgradeCarButton : MonoBehaviour {

	void OnPress (bool isDown)
    {
        if (isDown)
        {
            PanelSwitcher.instance.ShowPanel("upgrade");
        }
	}
}
