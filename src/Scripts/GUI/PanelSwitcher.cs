/*
 * Switches which top-level panel is active, by index or by a name mapped to an index. Some names
 * instead swap the powerup and upgrade sub-panels or open an external page. On start it picks the
 * menu or the game-over panel from GameManager.gameEnded.
 */
using UnityEngine;

public class PanelSwitcher : SingletonBehaviour<PanelSwitcher> {
    public GameObject[] panels;
    public GameObject noCashPanel;
    public GameObject noPlayPanel;

    public GameObject powerup;
    public GameObject upgrade;

	public GameObject bottomPanel;
    void Start()
    {
        if (!GameManager.gameEnded)
        {
		    ShowPanel ("menu");
        }
        else
        {
            ShowPanel("gameover");
        }
	}

	public void ShowPanel(int n)
	{
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].SetActive(i == n);
        }
		
		
		// The bottom panel is hidden only for index 3, the menu.
		bottomPanel.SetActive(!(n==3));

        // Every switch also closes the no-cash popup.
        noCashPanel.SetActive(false);
	}
	
	
	public void ShowPanel(string name)
	{
		// No name maps to index 4, and names other than these five leave the active panel as it
		// is.
		if (name == "cash") { ShowPanel(0);}
		else if (name == "free"){ ShowPanel (1);}
		else if (name == "gameover") { ShowPanel (2);}
		else if (name == "menu") { ShowPanel(3);}
		else if (name == "start"){ ShowPanel (5);}

        if (name == "powerup")
        {
            powerup.SetActive(true);
            upgrade.SetActive(false);
        }
        else if (name == "upgrade")
        {
            powerup.SetActive(false);
            upgrade.SetActive(true);
        }

		else if (name == "more") {
			// Opens an external page in a new browser window through page JavaScript.
			Application.ExternalEval("window.open('http://www.publisher.example/','Window title')");
		}

	}
}
