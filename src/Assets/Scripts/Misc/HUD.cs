/*
 * Keeps the in-game overlay in step with GameManager and BonusManager. Start shows the icon for
 * the current bonus, applies the sound setting and hides surplus hearts. Update refreshes one of
 * five widget groups per frame and eases the bonus-charge bar toward its value. UpdatePowerupIcon
 * flashes the bar and icons, and the powerupResetting flag holds off that easing until the flash
 * ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HUD : SingletonBehaviour<HUD> {	
	public UIButton lifebutton;
	public UIButton nitrobutton;
	public UIButton nukebutton;

	public UIPanel hud;
	public UIPanel pause;

	public GameObject doublePoints;
	public UILabel gold;
	public UISprite speedArrow;
	public UISprite[] hearts;
	public UISprite[] heartsOn;
	public UILabel score;
	public UILabel time;
	public UILabel nukes;
	public UILabel nitros;
	public UILabel lives;
	public UIButton turbo;		
	public GameObject leftBtn;
	public GameObject rightBtn;
	
	public UISprite bonusPowerSlider;
	
	public UILabel reviveText;	
	public GameObject reviveButton;

	int steeringMode;
	
	public UISprite life;
	public UISprite nuke;
	public UISprite nitro;
	
	bool powerupResetting;
	
	public UIPlaySound[] uiPlaySounds;
	
	private void SetSpeed(float normalizedSpeed)
	{
		Vector3 rotation = speedArrow.transform.localRotation.eulerAngles;
		// Maps a 0..1 speed to a needle angle: 0 gives 50 degrees and 1 gives -220, a 270-degree
		// sweep.
		rotation.z = -270*normalizedSpeed+50;
		
		speedArrow.transform.localRotation = Quaternion.Euler(rotation);
	}
	
	void Start() {		
		uiPlaySounds = transform.root.GetComponentsInChildren<UIPlaySound>(true);
		
		life.gameObject.SetActive(false);
		nuke.gameObject.SetActive(false);
		nitro.gameObject.SetActive(false);
		
		if(BonusManager.instance.currentBonus == 0)
		{
			life.gameObject.SetActive(true);
		}
		if(BonusManager.instance.currentBonus == 1)
		{
			nuke.gameObject.SetActive(true);
		}
		if(BonusManager.instance.currentBonus == 2)
		{
			nitro.gameObject.SetActive(true);
		}
				
		if (PlayerPrefs.GetInt("sound",1)==1){
			foreach(UIPlaySound item in uiPlaySounds){
				item.volume = 1;
			}
		}else{
			foreach(UIPlaySound item in uiPlaySounds) {
				item.volume = 0;
			}
		}
		// Hearts from index 6 down to carIndex+2 are hidden, so carIndex 1 leaves hearts 0 to 2;
		// the array is indexed up to 6.
		for(int i = 6;i>GameManager.instance.carIndex+1;i--)
		{
			hearts[i].gameObject.SetActive(false);
		}
	}
	
	void OnDisable() {
		
	}
	
	public void UpdatePowerupIcon()
	{
		StartCoroutine(PowerupIconBlow());
	}
	
	IEnumerator PowerupIconBlow()
	{
		// The bar is set full and flagged so that Update's easing does not pull it back during the
		// flash.
		bonusPowerSlider.fillAmount = 1f;
		powerupResetting = true;
		// Ten 0.1-second steps alternate two colours on the bar and icons, a one-second flash.
		for(int i = 0; i < 10; i++)
		{				
			Color color;
			if( i % 2 == 0)
			{
				color = new Color(0f, 255f, 0f);
			}else
			{
				color = new Color(255f, 255f, 255f);
			}

			bonusPowerSlider.color = color;			
			life.color = color;
			nuke.color = color;
			nitro.color = color;
			yield return new WaitForSeconds(0.1f);			
		}
		
		life.gameObject.SetActive(false);
		nuke.gameObject.SetActive(false);
		nitro.gameObject.SetActive(false);
		
		
		powerupResetting = false;
		// Icons stay hidden for 0.185 s before the icon for the now-current bonus reappears.
		yield return new WaitForSeconds(0.185f);
		if(BonusManager.instance.currentBonus == 0)
		{
			life.gameObject.SetActive(true);
		}
		if(BonusManager.instance.currentBonus == 1)
		{
			nuke.gameObject.SetActive(true);
		}
		if(BonusManager.instance.currentBonus == 2)
		{
			nitro.gameObject.SetActive(true);
		}
	}
	
	

	int pass;
	/// <summary>
	/// pass cycles from 0 to 4, refreshing each widget group every fifth frame.
	/// </summary>
	void Update() {		
		steeringMode = PlayerPrefs.GetInt("steering",0);
		if(pass == 0)
		{
			if(GameManager.instance.oppositeLane && GameManager.instance.playerHP > 0)
			{
				doublePoints.SetActive(true);		
			}else
			{
				doublePoints.SetActive(false);
			}			
			pass = 1;
		}else if(pass == 1)
		{
			// Speed is divided by 60 before SetSpeed, so a speed of 60 gives the full needle
			// sweep.
			SetSpeed(GameManager.instance.playerCarBehaviour.speed/60);			
			// Health is playerHP*5 rounded up: playerHP 0.5 lights 3 hearts, and any positive
			// value lights at least one.
			int health = Mathf.CeilToInt(GameManager.instance.playerHP*5);
			
			for(int i = 0;i<GameManager.instance.carIndex+2;i++)
				heartsOn[i].gameObject.SetActive(i < health);
			pass = 2;
		}else if(pass == 2)
		{			
			nitros.text = BonusManager.instance.nitrosNumber.ToString();
			nukes.text = BonusManager.instance.nukesNumber.ToString();
	
			score.text = GameManager.instance.score.ToString();
			pass = 3;
		}else if(pass == 3)
		{
			// Revive needs a stored life and a dead player; nuke and nitro need stock and a living
			// player.
			lifebutton.isEnabled = BonusManager.instance.livesNumber > 0 && GameManager.instance.playerHP <= 0;
			nukebutton.isEnabled = BonusManager.instance.nukesNumber > 0 && GameManager.instance.playerHP > 0;
			nitrobutton.isEnabled = BonusManager.instance.nitrosNumber > 0 && GameManager.instance.playerHP > 0;
			
			pass = 4;
		}else if(pass == 4)
		{
			gold.text = GameManager.instance.coins.ToString();
			lives.text = GameManager.instance.livesCount.ToString();
			pass = 0;
		}
		
		if(!powerupResetting)
		{
			// Each frame the fill closes a Time.deltaTime*10 fraction of the remaining gap.
			bonusPowerSlider.fillAmount = Mathf.Lerp(bonusPowerSlider.fillAmount, BonusManager.instance.bonusPowerCharge,Time.deltaTime*10);
		}
	}
	
}
