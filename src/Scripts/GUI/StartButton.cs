using UnityEngine;

public class StartButton : MonoBehaviour {

	void OnPress (bool isDown)
    {
        if (isDown)
        {
            PanelSwitcher.instance.ShowPanel(5);
            PanelSwitcher.instance.upgrade.SetActive(true);
        }
	}
}
