/*
 * Copies the stored "nu", "ni" and "tg" counts into three labels every frame, so changes made
 * elsewhere show up without an explicit refresh call.
 */
using UnityEngine;

public class PanelPowerup : SingletonBehaviour<PanelPowerup> {
	public UILabel nukes;
	public UILabel nitros;
	public UILabel score;
	int currentCar;
	
	// Update is called once per frame
	void Update () {
		nukes.text = PlayerPrefs.GetInt("nu").ToString();
		nitros.text = PlayerPrefs.GetInt("ni").ToString();
		score.text = PlayerPrefs.GetInt("tg").ToString();
	}
}
