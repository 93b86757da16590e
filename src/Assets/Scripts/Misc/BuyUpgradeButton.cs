/*
 * Shows and sells one upgrade level for the current car, with per-car levels stored under "c_us",
 * "c_ub" or "c_uh" followed by the "car" index. OnEnable computes the price from the level and
 * fills the label. OnPress buys a level and then calls OnEnable again, so the shown price follows
 * the new level.
 */
using UnityEngine;

public class BuyUpgradeButton : MonoBehaviour {
	public enum UpgradeType{speed,handling,braking};
	public UpgradeType upgradeType;
	public UILabel costText;
	public UISprite monetkaIcon;
	int cost;
	
	int speedlevel;
	int brakelevel;
	int handlinglevel;
	void OnEnable () {
		speedlevel = PlayerPrefs.GetInt("c_us"+PlayerPrefs.GetInt("car",0).ToString(),0);
		brakelevel = PlayerPrefs.GetInt("c_ub"+PlayerPrefs.GetInt("car",0).ToString(),0);
		handlinglevel = PlayerPrefs.GetInt("c_uh"+PlayerPrefs.GetInt("car",0).ToString(),0);
		
		if(upgradeType == UpgradeType.braking)
		{
			// Each level costs 2000 more: level 0 costs 2000, level 2 costs 6000, and level 4
			// yields 10000, which marks the upgrade as maxed.
			cost = PlayerPrefs.GetInt("c_ub"+PlayerPrefs.GetInt("car",0).ToString())*2000+2000;
		} else
		if(upgradeType == UpgradeType.handling)
		{
			cost = (PlayerPrefs.GetInt("c_uh"+PlayerPrefs.GetInt("car",0).ToString())*2000)+2000;
		} else
		if(upgradeType == UpgradeType.speed)
		{
			cost = PlayerPrefs.GetInt("c_us"+PlayerPrefs.GetInt("car",0).ToString())*2000+2000;
		}
		
		costText.text = cost < 10000? cost.ToString(): "   maxed";
		// The coin icon is hidden only for the maxed price of exactly 10000.
		if(cost != 10000)
		{
			monetkaIcon.gameObject.SetActive(true);
		}	else
		{
			monetkaIcon.gameObject.SetActive(false);
		}
	}
	
	void OnPress(bool isDown){
		if (isDown) {			
			// A purchase needs enough coins and a level of at most 3, so levels stop at 4; once
			// that check passes, the clamp's upper bound is always 4.
			if(upgradeType == UpgradeType.speed && PlayerPrefs.GetInt("tg",0)>=cost && PlayerPrefs.GetInt("c_us"+PlayerPrefs.GetInt("car",0).ToString())<=3){
				PlayerPrefs.SetInt("c_us"+PlayerPrefs.GetInt("car",0),Mathf.Clamp(speedlevel+1,0,(PlayerPrefs.GetInt("c_us"+PlayerPrefs.GetInt("car",0).ToString())<=3)?4:3));PanelUpgrade.instance.UpdateStats();
				PlayerPrefs.SetInt("tg",PlayerPrefs.GetInt("tg",0)-cost);
			}else
			if(upgradeType == UpgradeType.braking && PlayerPrefs.GetInt("tg",0)>=cost && PlayerPrefs.GetInt("c_ub"+PlayerPrefs.GetInt("car",0).ToString())<=3){
				PlayerPrefs.SetInt("c_ub"+PlayerPrefs.GetInt("car",0),Mathf.Clamp(brakelevel+1,0,(PlayerPrefs.GetInt("c_ub"+PlayerPrefs.GetInt("car",0).ToString())<=3)?4:3));PanelUpgrade.instance.UpdateStats();
				PlayerPrefs.SetInt("tg",PlayerPrefs.GetInt("tg",0)-cost);
			}else
			if(upgradeType == UpgradeType.handling && PlayerPrefs.GetInt("tg",0)>=cost && PlayerPrefs.GetInt("c_uh"+PlayerPrefs.GetInt("car",0).ToString())<=3){
				PlayerPrefs.SetInt("c_uh"+PlayerPrefs.GetInt("car",0),Mathf.Clamp(handlinglevel+1,0,(PlayerPrefs.GetInt("c_uh"+PlayerPrefs.GetInt("car",0).ToString())<=3)?4:3));PanelUpgrade.instance.UpdateStats();
				PlayerPrefs.SetInt("tg",PlayerPrefs.GetInt("tg",0)-cost);
			}else if(PlayerPrefs.GetInt("tg",0)<cost && cost!=10000){
				PanelSwitcher.instance.noCashPanel.SetActive(true);
			}
			
			OnEnable();
			PanelUpgrade.instance.UpdateStats();
		}
	}
}
