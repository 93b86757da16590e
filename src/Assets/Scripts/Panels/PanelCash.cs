/*
 * Shows the saved "nu", "ni" and "tg" counts whenever the panel is enabled or UpdateStats is
 * called, and hides bot every frame.
 */
using UnityEngine;

public class PanelCash : SingletonBehaviour<PanelCash> {
	public UILabel nukes;
	public UILabel nitros;
	public UILabel score;
	public GameObject bot;
	
	void OnEnable() {	
		nukes.text = PlayerPrefs.GetInt("nu",0).ToString();
		nitros.text = PlayerPrefs.GetInt("ni",0).ToString();
		score.text = PlayerPrefs.GetInt("tg",0).ToString();
	}
	
	void Update()
	{
		bot.SetActive(false);
	}
	
	public void UpdateStats()
	{		
		OnEnable();
	}
}
