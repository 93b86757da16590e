/*
 * Fills the game-over panel from saved PlayerPrefs values and syncs every UI click sound under the
 * same root with the saved sound setting. OnEnable runs once per showing: it bumps a game counter,
 * decides whether the watch-for-cash offer appears, and writes the score and cash labels.
 */
using UnityEngine;

public class PanelGameOver : MonoBehaviour {
    public UILabel hiscore;
    public UILabel currscore;
    public UILabel cash;
    public UILabel nukes;
    public UILabel nitros;
    public UILabel score;
    public GameObject watchForCash;
    public GameObject botLan;
    UIPlaySound[] uiPlaySounds;

    void OnEnable() {
        // The counter defaults to -1, so the first game over stores 0.
        PlayerPrefs.SetInt("gamenumber", PlayerPrefs.GetInt("gamenumber", -1)+1);
        // Shown when the counter is a multiple of three: games 0, 3, 6 and so on.
        watchForCash.SetActive(PlayerPrefs.GetInt("gamenumber", 0) % 3==0);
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
		
		
		
		Debug.Log("UPDATIN STATS AT GAMEOVER");
        hiscore.text = PlayerPrefs.GetInt("hsc").ToString();
        currscore.text = PlayerPrefs.GetInt("lsc").ToString();
		cash.text = PlayerPrefs.GetInt("lg").ToString();
    }
	
	// Update is called once per frame
	void Update () {
        // These labels are refreshed every frame, so purchases made while the panel is open show
        // at once.
        nukes.text = PlayerPrefs.GetInt("nu").ToString();
        nitros.text = PlayerPrefs.GetInt("ni").ToString();
        score.text = PlayerPrefs.GetInt("tg").ToString();
        botLan.SetActive(false);
	}
}
