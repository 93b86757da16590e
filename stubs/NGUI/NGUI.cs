// Stand-in for NGUI, the interface kit the scripts are built on: its widgets hold what the scripts
// set, and nothing is drawn. The host delivers presses, and none to a disabled UIButton.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
    public Color color;
}

public class UIButton : MonoBehaviour
{
    /// <summary>
    /// In this stub this is a plain flag. NGUI's setter also toggles the button's collider.
    /// </summary>
    public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour { }

public class UIPlaySound : MonoBehaviour
{
    public float volume = 1f;
}

public class UICamera : MonoBehaviour { }
