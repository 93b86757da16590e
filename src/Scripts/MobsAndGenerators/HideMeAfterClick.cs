/*
 * On release, hides this object and adds 500 to the "tg" balance.
 */
using UnityEngine;

public class HideMeAfterClick : MonoBehaviour {

	void OnPress (bool isDown)
    {
        if (!isDown)
        {
            gameObject.SetActive(false);
			PlayerPrefs.SetInt("tg", PlayerPrefs.GetInt("tg", 0) + 500);
        }
	}
}
