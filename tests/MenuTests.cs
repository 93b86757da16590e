using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ButtonsOpenTheirPanels()
    {
        Game.Start();
        Assert.True(Game.Shows("menuPanel"));
        Game.Run("press start");
        Assert.True(Game.Shows("startPanel") && Game.Shows("upgradePanel"));
        Game.Run("press powerups");
        Assert.True(Game.Shows("powerupPanel") && !Game.Shows("upgradePanel"));
        Game.Run("press upgradeCar");
        Assert.True(Game.Shows("upgradePanel") && !Game.Shows("powerupPanel"));
        Game.Run("press buyPowerups", "press upgrade");
        Assert.True(Game.Shows("upgradePanel"));
        Game.Run("press getCash");
        Assert.True(Game.Shows("cashPanel") && !Game.Shows("startPanel"));
        Game.Run("press home");
        Assert.True(Game.Shows("menuPanel") && !Game.Shows("bottomPanel"));
        Game.Run("press start", "press getFreeCash");
        Assert.True(Game.Shows("freePanel"));
    }

    [Fact]
    public void ShowroomStepsThroughCarsAndSellsThem()
    {
        Game.Start("tg=15000");
        // The car pref is unset, so the showroom opens on car 0 and left wraps round to car 5,
        // which is not owned and cannot be played.
        Game.Run("press start", "press left");
        Assert.Equal(5, PanelStart.instance.currentCar);
        Assert.True(Game.Shows("noPlayPanel") && !Game.Shows("buy") && !Game.Shows("play") && Game.Shows("heart5"));
        // Right wraps from car 5 back to car 0, which is playable.
        Game.Run("press right");
        Assert.True(Game.Shows("play") && !Game.Shows("noPlayPanel"));
        // The wait gives the speed bar time to show car 1's value.
        Game.Run("press right", "wait 0.05");
        Assert.Equal(1, PanelStart.instance.currentCar);
        Assert.Equal(0.3f, PanelStart.instance.speed.fillAmount, 3);
        Assert.True(Game.Shows("buy") && !Game.Shows("play") && Game.Shows("heart1") && !Game.Shows("heart2"));
        Assert.Equal("10000", Game.Text("prize"));
        // Car 1 costs 10000, so 15000 - 10000 = 5000 is left.
        Game.Run("press buy");
        Assert.Equal(5000, Game.Pref("tg"));
        Assert.True(Game.Shows("play") && !Game.Shows("buy") && Game.Pref("car") == 1);
        // 5000 cannot pay for car 2, so c_u2 stays 0.
        Game.Run("press right", "press buy");
        Assert.True(Game.Shows("noCashPanel"));
        Assert.Equal(0, Game.Pref("c_u2"));
    }

    [Fact]
    public void UpgradesCostMoreEachLevelUntilMaxed()
    {
        Game.Start("tg=21000");
        // The levels cost 2000, 4000, 6000 and 8000, which adds up to 20000, so 21000 leaves 1000.
        // The fifth press comes at the maximum level and charges nothing.
        Game.Run("press start", "press upgradespeed", "press upgradespeed", "press upgradespeed");
        Assert.Equal("8000", Game.Text("costText"));
        Game.Run("press upgradespeed", "press upgradespeed");
        Assert.Equal(1000, Game.Pref("tg"));
        Assert.Equal(4, Game.Pref("c_us0"));
        // The label's leading spaces are part of the expected text.
        Assert.Equal("   maxed", Game.Text("costText"));
        Assert.False(Game.Shows("noCashPanel"));
        Game.Run("press upgradehandling");
        Assert.True(Game.Shows("noCashPanel"));
        Assert.Equal(0, Game.Pref("c_uh0"));
    }

    [Fact]
    public void PowerupsCost2000Each()
    {
        Game.Start("tg=6500");
        // 6500 - 3 * 2000 = 500. The wait lets the labels refresh.
        Game.Run("press start", "press powerups", "press buylife", "press buynitro", "press buynuke", "wait 0.05");
        Assert.Equal(500, Game.Pref("tg"));
        Assert.True(Game.Pref("li") == 1 && Game.Pref("ni") == 1 && Game.Pref("nu") == 1);
        Assert.Equal("1", PanelPowerup.instance.nitros.text);
        Assert.Equal("1", Game.Text("revives"));
        // 500 is less than the 2000 price, so no life is added.
        Game.Run("press buylife");
        Assert.True(Game.Shows("noCashPanel"));
        Assert.Equal(1, Game.Pref("li"));
    }

    [Fact]
    public void CashPackPaysOnlyWhenTheStoreAnswersPaid()
    {
        Game.Start("tg=100");
        // Start sets answersPaid to false, so the store answers unpaid and no cash is added.
        Game.Run("press start", "press getCash", "press cash10000");
        Assert.Equal(100, Game.Pref("tg"));
        Assert.Contains("store: cash_10000 unpaid", Game.Printed);
        Billing.answersPaid = true;
        // 100 + 50000 = 50100.
        Game.Run("press cash50000");
        Assert.Equal(50100, Game.Pref("tg"));
        Assert.Equal("50100", PanelCash.instance.score.text);
    }

    [Fact]
    public void FreeCashWaitsADayAndComesEveryThirdGame()
    {
        // The video was watched 22 h ago, under a day, so it stays disabled. Facebook was used
        // exactly 24 h ago, which already counts as a full day.
        Game.Start("lastvid=" + DateTime.Now.AddHours(-22).ToString("O"), "lastfb=" + DateTime.Now.AddHours(-24).ToString("O"));
        Game.Run("press start", "press getFreeCash");
        Assert.False(Game.Find("video").GetComponent<UIButton>().isEnabled);
        Assert.True(Game.Find("facebook").GetComponent<UIButton>().isEnabled);
        bool[] offered = new bool[4];
        // Setting gameEnded before Host.Start stands in for coming back to the menu after a game.
        // The offer appears on the first and fourth games only.
        for (int game = 0; game < 4; game++)
        {
            GameManager.gameEnded = true;
            Host.Start();
            offered[game] = Game.Shows("watchForCash");
        }
        Assert.Equal(new[] { true, false, false, true }, offered);
        // Watching pays 500 and removes the offer.
        Game.Run("press watchForCash");
        Assert.Equal(500, Game.Pref("tg"));
        Assert.False(Game.Shows("watchForCash"));
    }

    [Fact]
    public void SettingsSetSteeringAndSound()
    {
        // The small balance shows at the end that settings never spend cash.
        Game.Start("tg=5");
        // The steering pref is 0 for tilt, 1 for touch buttons and 2 for the wheel.
        Game.Run("press accel");
        Assert.True(Game.Pref("steering") == 0 && Game.Shows("accelOn") && !Game.Shows("buttonOn"));
        Game.Run("press touch");
        Assert.True(Game.Pref("steering") == 1 && Game.Shows("buttonOn") && !Game.Shows("accelOn"));
        // Sound off mutes the music and sets button clicks to volume 0. A second press turns both
        // back on.
        Game.Run("press sound");
        Assert.True(Game.Pref("sound") == 0 && !Game.Shows("soundOn"));
        Assert.True(Game.Find("music").GetComponent<AudioSource>().mute);
        Assert.Equal(0f, Game.Find("start").GetComponent<UIPlaySound>().volume);
        Game.Run("press sound");
        Assert.False(Game.Find("music").GetComponent<AudioSource>().mute);
        Assert.Equal(1f, Game.Find("start").GetComponent<UIPlaySound>().volume);
        Game.Run("press wheel");
        Assert.True(Game.Pref("steering") == 2 && Game.Shows("wheelOn") && Game.Pref("tg") == 5);
    }

    [Fact]
    public void LinksOpenTheirPagesAndQuitEnds()
    {
        Game.Start();
        // Links are printed as ExternalEval calls, and quit only sets a flag, so both can be
        // checked here.
        Game.Run("press playStore", "press appStore", "press more");
        Assert.Contains("ExternalEval: window.open('https://play.google.com/", Game.Printed);
        Assert.Contains("ExternalEval: window.open('https://itunes.apple.com/", Game.Printed);
        Assert.Contains("ExternalEval: window.open('http://www.publisher.example/", Game.Printed);
        Game.Run("press quit");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void MenuRoadLoopsAndLivesShow()
    {
        Game.Start("li=3");
        // After 3 s the menu road is back within 10–14 on z, so it loops rather than running away.
        Game.Run("wait 3", "press start", "wait 0.05");
        Assert.InRange(Game.Find("road").transform.position.z, 10f, 14f);
        Assert.Equal("3", Game.Text("revives"));
    }
}
