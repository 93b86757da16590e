/*
 * Opens a store page in a new browser window through page JavaScript on press-down.
 */
using UnityEngine;

public class PlayStore : MonoBehaviour {

    void OnPress(bool isDown)
    {
        if (isDown)
        {
			Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.example.app','Window title')");
        }

    }
}
