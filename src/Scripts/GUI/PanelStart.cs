/*
 * Drives the car-selection screen: it shows one car model from the cars array at a time and uses
 * the per-car "c_u<n>" flag to decide whether that car can be started and upgraded or must be
 * bought. ChangeCar is the one routine that NextCar, PrevCar, OnEnable and UnlockCar all go
 * through, and it refreshes hearts, stat targets and buttons together. UpdateStats sets the stat
 * targets and Update eases the bars toward them. An unlocked selection is saved as "car", the
 * value GameManager reads when it spawns the player.
 */
using UnityEngine;

public class PanelStart : SingletonBehaviour<PanelStart> {
    public Transform carsAnchor;
    public GameObject[] cars;
    public GameObject carCamera;
    public UISprite braking;
    public UISprite handling;
    public UISprite speed;

    public UISprite brakingU;
    public UISprite handlingU;
    public UISprite speedU;

    /// <summary>
    /// Price of each car, indexed like cars, compared against and deducted from the "tg" balance.
    /// </summary>
    public int[] carPrizes;

    public UILabel nukes;
    public UILabel nitros;
    public UILabel score;


    public GameObject buyButton;

    public UILabel carPrizeOnButton;

    public UIButton upgradeButton;
    public UIButton speedButton;
    public UIButton handButton;
    public UIButton brakeButton;
    public UIButton startButton;

    public int currentCar = 0;
    public GameObject[] hearts;
    
    /// <summary>
    /// Target fill values for the stat bars, set by UpdateStats and approached frame by frame in
    /// Update.
    /// </summary>
    float speed_;
    float handling_;
    float braking_;

    void OnEnable()
    {
        // Restores the last saved selection, defaulting to index 0.
        currentCar = PlayerPrefs.GetInt("car", 0);
        ChangeCar(currentCar);
        carsAnchor.gameObject.SetActive(true);
        nukes.text = PlayerPrefs.GetInt("nu").ToString();
        nitros.text = PlayerPrefs.GetInt("ni").ToString();
        score.text = PlayerPrefs.GetInt("tg").ToString();
    }

    void OnDisable()
    {
        // The check skips hiding the anchor if it is unassigned or already destroyed when this
        // panel is disabled.
        if (carsAnchor != null)
        {
            carsAnchor.gameObject.SetActive(false);
        }
    }

    public void UnlockCar()
    {
        // Buying needs a balance at least equal to the price; e.g. with 1200 in "tg" and a price
        // of 1000, the balance drops to 200 and "c_u" plus the index is set to 1.
        if (PlayerPrefs.GetInt("tg", 0) >= carPrizes[currentCar])
        {
            PlayerPrefs.SetInt("tg", PlayerPrefs.GetInt("tg", 0) - carPrizes[currentCar]);
            PlayerPrefs.SetInt("c_u" + currentCar, 1);
            // ChangeCar now takes the unlocked branch, saving the car and enabling the start and
            // upgrade buttons; OnEnable then refreshes the balance labels.
            ChangeCar(currentCar);

            OnEnable();
        }
        else
        {
            // Not enough balance: nothing is deducted and PanelSwitcher's no-cash panel is shown
            // instead.
            PanelSwitcher.instance.noCashPanel.SetActive(true);
        }
    }

    public void ChangeCar(int n)
    {
        // Wraps the index so stepping past either end cycles; with 6 cars, -1 becomes 5 and 6
        // becomes 0.
        n = GnatMisc.mod(n, cars.Length);

        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].SetActive(n == i);
        }
        currentCar = n;
        UpdateHearts();
        UpdateStats();

        // Only an unlocked car is written to "car", so browsing onto a locked one leaves the
        // previously saved choice in place.
        if (PlayerPrefs.GetInt("c_u" + currentCar, 0) == 1)
        {
            PlayerPrefs.SetInt("car", currentCar);
            PanelSwitcher.instance.noPlayPanel.SetActive(false);

            buyButton.SetActive(false);
            startButton.gameObject.SetActive(true);

            upgradeButton.isEnabled = true;
            speedButton.isEnabled = true;
            handButton.isEnabled = true;
            brakeButton.isEnabled = true;
        }
        else
        {
            upgradeButton.isEnabled = false;
            speedButton.isEnabled = false;
            handButton.isEnabled = false;
            brakeButton.isEnabled = false;
            // Locked cars 0 to 2 offer the buy button; any higher locked index hides it and shows
            // noPlayPanel instead.
            if (currentCar == 0)
            {
                PanelSwitcher.instance.noPlayPanel.SetActive(false);
                buyButton.SetActive(true);
            }
            else if (currentCar == 1)
            {
                PanelSwitcher.instance.noPlayPanel.SetActive(false);
                buyButton.SetActive(true);
            }
            else if (currentCar == 2)
            {
                PanelSwitcher.instance.noPlayPanel.SetActive(false);
                buyButton.SetActive(true);
            }

            else
            {
                buyButton.SetActive(false);
                PanelSwitcher.instance.noPlayPanel.SetActive(true);
            }
            


            startButton.gameObject.SetActive(false);
            // The price label is set for every locked car, including those whose buy button is
            // hidden.
            carPrizeOnButton.text = carPrizes[currentCar].ToString();
        }
    }

    /// <summary>
    /// Shows currentCar + 1 of the six hearts; e.g. car index 2 lights hearts 0, 1 and 2.
    /// </summary>
    void UpdateHearts()
    {
        for (int i = 0; i < 6; i++)
        {
            hearts[i].SetActive(false);
        }

        for (int i = 0; i < currentCar + 1; i++)
        {
            hearts[i].SetActive(true);
        }
    }

    public void NextCar()
    {
        ChangeCar(currentCar + 1);
    }

    public void PrevCar()
    {
        ChangeCar(currentCar - 1);
    }

    void Update()
    {
		// Spins the displayed car slowly every frame.
		carsAnchor.Rotate(Vector3.up, 0.25f);
        // A Lerp factor of deltaTime * 60 is about 1 at 60 fps, so the bars reach their targets
        // almost at once; below 60 fps the factor passes 1 and Mathf.Lerp clamps to the target.
        this.speed.fillAmount = Mathf.Lerp(speed.fillAmount, speed_, Time.deltaTime * 60.0f);
        this.handling.fillAmount = Mathf.Lerp(handling.fillAmount, handling_, Time.deltaTime * 60.0f);
        this.braking.fillAmount = Mathf.Lerp(braking.fillAmount, braking_, Time.deltaTime * 60.0f);

        // These bars sit 0.2 above the target stat and jump there without easing.
        speedU.fillAmount = speed_ + 0.2f;
        handlingU.fillAmount = handling_ + 0.2f;
        brakingU.fillAmount = braking_ + 0.2f;
    }

    void UpdateStats()
    {
        // Bars restart from 0.1, so every car change replays the fill animation from low.
        speed.fillAmount = 0.1f;
        handling.fillAmount = 0.1f;
        braking.fillAmount = 0.1f;

        if (currentCar == 0)
        {
            speed_ = 0.2f;
            handling_ = 0.13f;
            braking_ = 0.3f;
        }
        else if (currentCar == 1)
        {
            speed_ = 0.3f;
            handling_ = 0.25f;
            braking_ = 0.4f;
        }
        else if (currentCar == 2)
        {
            speed_ = 0.5f;
            handling_ = 0.43f;
            braking_ = 0.52f;
        }
        else if (currentCar == 3)
        {
            speed_ = 0.6f;
            handling_ = 0.51f;
            braking_ = 0.6f;
        }
        else if (currentCar == 4)
        {
            speed_ = 0.7f;
            handling_ = 0.61f;
            braking_ = 0.7f;
        }
        else if (currentCar == 5)
        {
            speed_ = 0.85f;
            handling_ = 0.8f;
            braking_ = 0.86f;
        }


        // Each upgrade level stored under "c_us", "c_uh" or "c_ub" plus the index adds 0.05; e.g.
        // car 1 with 2 speed levels targets 0.3 + 0.1 = 0.4.
        speed_ += 0.05f * PlayerPrefs.GetInt("c_us" + currentCar, 0);
        handling_ += 0.05f * PlayerPrefs.GetInt("c_uh" + currentCar, 0);
        braking_ += 0.05f * PlayerPrefs.GetInt("c_ub" + currentCar, 0);
    }
}
