/*
 * Toggles the saved sound setting and applies it as volume 1 or 0 to every click sound under the
 * root. Both enabling and pressing also refresh the menu buttons and the music manager, so all
 * three stay in step.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
    UIPlaySound[] uiPlaySounds;
	void OnEnable()
     {
            // Includes inactive objects, so sounds on hidden panels are muted too.
            uiPlaySounds = transform.root.GetComponentsInChildren<UIPlaySound>(true);
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                foreach (UIPlaySound pSound in uiPlaySounds)
                {
                    pSound.volume = 1;
                }
            }
            else
            {
                foreach (UIPlaySound pSound in uiPlaySounds)
                {
                    pSound.volume = 0;
                }
            }
			
			PanelMenu.instance.UpdateButtons();
			MusicManager.instance.Refresh();
     				
	}
	
	void OnPress (bool isDown)
    {
        if (isDown)
        {
            // A stored value other than 0 or 1 matches neither branch and is left unchanged.
            if (PlayerPrefs.GetInt("sound",1) == 1)
            {
                PlayerPrefs.SetInt("sound", 0);
                foreach (UIPlaySound pSound in uiPlaySounds)
                {
                    pSound.volume = 0;
                }
            }
            else if (PlayerPrefs.GetInt("sound",1) == 0)
            {
                PlayerPrefs.SetInt("sound", 1);
                foreach (UIPlaySound pSound in uiPlaySounds)
                {
                    pSound.volume = 1;
                }
            }
			
			// Runs after the new value is saved, so both read the updated setting.
			PanelMenu.instance.UpdateButtons();
			MusicManager.instance.Refresh();
        }
	}
}
