/*
 * Pressing spends coins on one power-up. If the balance in "tg" covers the selected price, the
 * matching count ("li", "nu" or "ni") rises by one and the price is deducted. Otherwise, including
 * any unaffordable choice, the no-cash panel is shown.
 */
using UnityEngine;

public class BuyBonus : MonoBehaviour {
	public enum Powerup{
		nitro,
		life,
		nuke
	}
	public Powerup powerup;

	public int lifePrice = 2000;
	public int nitroPrice = 2000;
	public int nukePrice = 2000;
	void OnPress(bool isDown){
		if (isDown) {
			if(powerup == Powerup.life && PlayerPrefs.GetInt("tg",0)>=lifePrice)
			{
				PlayerPrefs.SetInt("li",PlayerPrefs.GetInt("li",0)+1);
				PlayerPrefs.SetInt("tg",PlayerPrefs.GetInt("tg",0)-lifePrice);
			}else if(powerup == Powerup.nuke && PlayerPrefs.GetInt("tg",0)>=nukePrice)
			{
				PlayerPrefs.SetInt("nu",PlayerPrefs.GetInt("nu",0)+1);
				PlayerPrefs.SetInt("tg",PlayerPrefs.GetInt("tg",0)-nukePrice);
			}else if(powerup == Powerup.nitro && PlayerPrefs.GetInt("tg",0)>=nitroPrice)
			{
				PlayerPrefs.SetInt("ni",PlayerPrefs.GetInt("ni",0)+1);
				PlayerPrefs.SetInt("tg",PlayerPrefs.GetInt("tg",0)-nitroPrice);
			}else
			{
				PanelSwitcher.instance.noCashPanel.SetActive(true);
			}
		}
	}
}
