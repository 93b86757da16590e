/*
 * Quits the application on press-down, ignoring the release.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	void OnPress (bool isDown) {
        if (isDown)
        {
            Application.Quit();
        }
	}
}
