/*
 * Keeps the player's lives, nukes and nitros, saving all three to PlayerPrefs under li, nu and ni
 * on every change. A full power charge awards the randomly chosen bonus and then picks the next
 * one. Using a life respawns the player, and a nitro sets the game manager's nitroboost for 3
 * seconds, which CarBehaviour reads as double speed.
 */
using UnityEngine;
using System.Collections;

public class BonusManager : SingletonBehaviour<BonusManager> {
    // 0 life, 1 nuke, 2 nitro: the bonus that a full power bar awards
    public int currentBonus;
    public int livesNumber;
    public int nukesNumber;
    public int nitrosNumber;
    public float bonusPowerCharge;

    void Awake()
    {
        livesNumber = PlayerPrefs.GetInt("li", 0);
        nukesNumber = PlayerPrefs.GetInt("nu", 0);
        nitrosNumber = PlayerPrefs.GetInt("ni", 0);
        currentBonus = GnatMisc.random.Next(3);
    }

    void Update()
    {
        // Any charge above 1 is dropped, not carried into the next bar.
        if (bonusPowerCharge >= 1.0f)
        {
            if (currentBonus == 0)
                livesNumber++;
            else if (currentBonus == 1)
                nukesNumber++;
            else
                nitrosNumber++;
            SaveCounts();
            bonusPowerCharge = 0f;
            currentBonus = GnatMisc.random.Next(3);
            // The HUD icon is refreshed after the new bonus is picked.
            HUD.instance.UpdatePowerupIcon();
        }
    }

    public void UseLife()
    {
        if (livesNumber > 0)
        {
            livesNumber--;
            SaveCounts();
            GameManager.instance.Respawn();
        }
    }

    public void UseNuke()
    {
        if (nukesNumber > 0)
        {
            nukesNumber--;
            SaveCounts();
        }
    }

    public void UseNitro()
    {
        if (nitrosNumber > 0)
        {
            nitrosNumber--;
            SaveCounts();
            StartCoroutine(Nitro());
        }
    }

    IEnumerator Nitro()
    {
        GameManager.instance.nitroboost = true;
        yield return new WaitForSeconds(3.0f);
        GameManager.instance.nitroboost = false;
    }

    void SaveCounts()
    {
        PlayerPrefs.SetInt("li", livesNumber);
        PlayerPrefs.SetInt("nu", nukesNumber);
        PlayerPrefs.SetInt("ni", nitrosNumber);
    }
}
