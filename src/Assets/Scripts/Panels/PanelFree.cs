/*
 * Each time the panel is enabled, it turns the video and facebook buttons on only if their saved
 * timestamps are missing or more than 23 hours old. Every frame it hides bot and shows the three
 * saved counts.
 */
using UnityEngine;
using System.Globalization;
using System;

public class PanelFree : MonoBehaviour {
	public UILabel nukes;
	public UILabel nitros;
	public UILabel score;
	public UIButton facebook;
	public UIButton video;
	public GameObject bot;
	
	void OnEnable() {
		
		string lastVideo = PlayerPrefs.GetString("lastvid", string.Empty);
		
		if (lastVideo == string.Empty) {	
			video.isEnabled = true;
		} else {
			// The saved value must be in round-trip "O" format, or ParseExact throws; a visit
			// saved at 10:00 unlocks after 09:00 the next day.
			DateTime oldDate = DateTime.ParseExact(lastVideo,"O",CultureInfo.InvariantCulture).AddHours(23);
			DateTime nowDate = DateTime.Now;
			
			if (oldDate < nowDate) {
				// More than 23 hours have passed
				video.isEnabled = true;
			} else {
				video.isEnabled = false;
			}
			
		}
		
		
		
		string lastFacebook = PlayerPrefs.GetString("lastfb", string.Empty);
		if (lastFacebook == string.Empty) {	
			facebook.isEnabled = true;
		} else {
			DateTime oldDate = DateTime.ParseExact(lastFacebook,"O",CultureInfo.InvariantCulture).AddHours(23);
			DateTime nowDate = DateTime.Now;
			
			if (oldDate < nowDate) {
				// More than 23 hours have passed
				facebook.isEnabled = true;
			} else {
				facebook.isEnabled = false;
			}
		}
	}
	void Start()
	{
	}
	void Update()
	{
		bot.SetActive(false);
		
		// These are read every frame, so counts changed elsewhere show up without the panel being
		// re-enabled.
		nukes.text = PlayerPrefs.GetInt("nu",0).ToString();
		nitros.text = PlayerPrefs.GetInt("ni",0).ToString();
		score.text = PlayerPrefs.GetInt("tg",0).ToString();
	}
}
