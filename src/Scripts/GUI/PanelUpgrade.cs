/*
 * Shows the selected car's speed, handling and braking as bars that ease toward targets, plus
 * counters read from PlayerPrefs. OnEnable caches the car index and computes targets; Update
 * animates the bars each frame. A second set of sprites shows a fixed ceiling above each base
 * value.
 */
using UnityEngine;

public class PanelUpgrade : SingletonBehaviour<PanelUpgrade> {
    public UILabel nukes;
    public UILabel nitros;
    public UILabel score;
    public UISprite braking;
    public UISprite handling;
    public UISprite speed;
    public UISprite brakingU;
    public UISprite handlingU;
    public UISprite speedU;
    int currentCar;
    float speed_;
    float handling_;
    float braking_;
    void OnEnable()
    {
        // Read only here, so UpdateStats keeps using this index until the panel is enabled again.
        currentCar = PlayerPrefs.GetInt("car", 0);
        UpdateStats();
        // Bars restart low so they visibly fill up toward their targets.
        this.speed.fillAmount = 0.1f;
        this.handling.fillAmount = 0.1f;
        this.braking.fillAmount = 0.1f;
    }

    void Update()
    {
        // Eases each bar a fraction of the remaining gap per frame; at 60 fps the factor is about
        // 0.17.
        this.speed.fillAmount = Mathf.Lerp(speed.fillAmount, speed_, Time.deltaTime * 10.0f);
        this.handling.fillAmount = Mathf.Lerp(handling.fillAmount, handling_, Time.deltaTime * 10.0f);
        this.braking.fillAmount = Mathf.Lerp(braking.fillAmount, braking_, Time.deltaTime * 10.0f);
    }

    public void UpdateStats()
    {
        nukes.text = PlayerPrefs.GetInt("nu").ToString();
        nitros.text = PlayerPrefs.GetInt("ni").ToString();
        score.text = PlayerPrefs.GetInt("tg").ToString();
        // An index outside 0 to 5 leaves the previous targets unchanged.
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


        // Set before upgrades are added, so these ceilings stay fixed; car 0 speed gives 0.2 + 0.2
        // = 0.4.
        speedU.fillAmount = speed_ + 0.2f;
        handlingU.fillAmount = handling_ + 0.2f;
        brakingU.fillAmount = braking_ + 0.2f;

        // Each saved upgrade level adds 0.05; car 0 with two speed levels targets 0.2 + 0.1 = 0.3.
        speed_ += 0.05f * PlayerPrefs.GetInt("c_us" + currentCar, 0);
        handling_ += 0.05f * PlayerPrefs.GetInt("c_uh" + currentCar, 0);
        braking_ += 0.05f * PlayerPrefs.GetInt("c_ub" + currentCar, 0);
    }

}
