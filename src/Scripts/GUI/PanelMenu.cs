/*
 * Shows the saved steering and sound settings whenever the menu is enabled, lighting the indicator
 * for steering mode 0, 1 or 2 and the sound indicator. Enabling also sets "c_u0" to 1, the flag
 * PanelStart.ChangeCar reads as car 0 being unlocked.
 */
using UnityEngine;

public class PanelMenu : SingletonBehaviour<PanelMenu> {
    public GameObject wheelOn;
    public GameObject accelOn;
    public GameObject buttonOn;

    public GameObject wheelOff;
    public GameObject accelOff;
    public GameObject buttonOff;

    public GameObject soundOn;

    void OnEnable()
    {
        UpdateButtons();
        PlayerPrefs.SetInt("c_u0", 1);

    }

    public void UpdateButtons()
    {
        int steering = PlayerPrefs.GetInt("steering", 1);
        // Writing the value back stores the default of 1 when no steering value has been saved
        // yet.
        PlayerPrefs.SetInt("steering", steering);

        bool soundEnabled = PlayerPrefs.GetInt("sound", 1) == 1;


        // All three are cleared first, so a steering value outside 0 to 2 leaves none of them lit.
        accelOn.SetActive(false);
        buttonOn.SetActive(false);
        wheelOn.SetActive(false);

        if (steering == 0)
        {
            accelOn.SetActive(true);
        }
        else if (steering == 1)
        {
            buttonOn.SetActive(true);
        }
        else if (steering == 2)
        {
            wheelOn.SetActive(true);
        }

        soundOn.SetActive(soundEnabled);
    }
}
