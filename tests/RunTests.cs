/*
 * Checks a full run end to end by driving the game through a scripted command runner. Each test
 * seeds preferences, starts a run with Play and advances it with text commands such as press,
 * down, up, collide, tilt, touch and wait. It then reads state back from the singleton managers,
 * the HUD, saved preferences, printed output and the scene's object list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Preferences are "key=value" strings handed to Game.Start; the following commands press start
    /// and play and wait one second, so every test begins with the car already driving.
    /// </summary>
    static void Play(params string[] prefs)
    {
        Game.Start(prefs);
        Game.Run("press start", "press play", "wait 1");
    }

    [Fact]
    public void RunScoresDoubleInTheOppositeLanesAndLaysRoadAhead()
    {
        Play("car=1", "c_u1=1");
        GameManager game = GameManager.instance;
        Assert.Equal(1, game.carIndex);
        float speed = game.playerCarBehaviour.speed;
        int score = game.score;
        Game.Run("wait 2");
        Assert.True(game.playerCarBehaviour.speed > speed);
        // normal is the score gained over two seconds in the starting lanes; the last check
        // expects about twice this after moving left, within one point (normal 4 gives 7 to 9).
        int normal = game.score - score;
        Assert.InRange(normal, 3, 5);
        Assert.False(Game.Shows("doublePoints"));
        // Road pieces must reach more than 120 units ahead while none remain more than 100 units
        // behind the car.
        Assert.Contains(PlayerLoop.Objects(), g => g.name == "road" && g.transform.position.z > Game.Car.position.z + 120f);
        Assert.DoesNotContain(PlayerLoop.Objects(), g => g.name == "road" && g.transform.position.z < Game.Car.position.z - 100f);
        Assert.Contains(PlayerLoop.Objects(), g => g.tag == "Coin" && g.transform.position.z > Game.Car.position.z);
        // The camera trails the car by 12 units along z, compared to two decimal places.
        Assert.Equal(Game.Car.position.z - 12f, Camera.main.transform.position.z, 2);
        // Holding left for 0.2 seconds moves the car into the lanes where the double points
        // indicator appears.
        Game.Run("down left", "wait 0.2", "up left", "wait 1");
        Assert.True(Game.Shows("doublePoints"));
        score = game.score;
        Game.Run("wait 2");
        Assert.InRange(game.score - score, 2 * normal - 1, 2 * normal + 1);
    }

    [Fact]
    public void CoinsAddGoldAndAFullBarAwardsItsBonus()
    {
        Play();
        // The list is taken before the collision, so the destroyed coin afterwards compares equal
        // to null under Unity's object equality.
        var coins = PlayerLoop.Objects().Where(g => g.name == "coin1").ToList();
        Game.Run("collide coin1", "wait 0.1");
        Assert.Equal("1", Game.Text("gold"));
        Assert.Single(coins, c => c == null);
        // A single coin adds 0.1 to the bonus charge.
        Assert.Equal(0.1f, BonusManager.instance.bonusPowerCharge, 3);
        // Each of the three bonus indices starts at 0.95 charge so the next coin fills it; the
        // charge then reads zero while the slider shows full.
        for (int bonus = 0; bonus < 3; bonus++)
        {
            BonusManager.instance.currentBonus = bonus;
            BonusManager.instance.bonusPowerCharge = 0.95f;
            Game.Run("collide coin2", "wait 0.1");
            Assert.Equal(0f, BonusManager.instance.bonusPowerCharge);
            Assert.Equal(1f, HUD.instance.bonusPowerSlider.fillAmount);
        }
        // The three bonuses raise the li, nu and ni preferences to 1 each, and coin1 plus three
        // coin2 pickups make 4 coins.
        Assert.True(Game.Pref("li") == 1 && Game.Pref("nu") == 1 && Game.Pref("ni") == 1);
        Assert.Equal(4, GameManager.instance.coins);
    }

    [Fact]
    public void HitsTakeHeartsAndTheLastEndsTheRun()
    {
        // hsc is set high so this run cannot replace it, and tg starts at 50 so the run should
        // raise it to 51.
        Play("hsc=1000", "tg=50");
        GameManager game = GameManager.instance;
        Game.Run("collide coin1", "collide railLeft", "collide railLeft", "wait 0.2");
        Assert.Equal(0.2f, game.playerHP, 3);
        Assert.True(HUD.instance.heartsOn[0].gameObject.activeSelf && !HUD.instance.heartsOn[1].gameObject.activeSelf && !Game.Shows("heart2"));
        // The third rail hit ends the run: the crash sound prints and a wheel is detached with its
        // own Rigidbody.
        Game.Run("collide railRight", "wait 0.1");
        int score = game.score;
        Assert.Contains("sound: crash", Game.Printed);
        Assert.True(Game.Find("wheel0").transform.parent == null && Game.Find("wheel0").GetComponent<Rigidbody>() != null);
        Game.Run("wait 1");
        Assert.True(Game.Shows("gameoverPanel"));
        Assert.Equal(1000, Game.Pref("hsc"));
        Assert.True(Game.Pref("lsc") == score && Game.Pref("tsc") == score && Game.Pref("lg") == 1 && Game.Pref("tg") == 51);
        Assert.Equal(score.ToString(), Game.Text("currscore"));
    }

    [Fact]
    public void ReviveSpendsALifeAndTheRunGoesOn()
    {
        // li=1 gives one life to spend on the revive offer.
        Play("li=1");
        GameManager game = GameManager.instance;
        Game.Run("collide railLeft", "wait 0.2", "collide railLeft", "wait 1.5");
        // After 1.5 seconds the revive countdown still reads 3 or 2.
        Assert.Contains(Game.Text("reviveText"), new[] { "3", "2" });
        Game.Run("press revive", "wait 0.1");
        Assert.True(Game.Pref("li") == 0 && game.playerHP == 0.4f && !game.pause && !Game.Shows("revive"));
        Game.Run("wait 5");
        Assert.True(Game.Shows("player") && game.playerCarBehaviour.speed > 20f);
        Game.Run("collide railLeft", "wait 0.2", "collide railLeft", "wait 1");
        Assert.True(Game.Shows("gameoverPanel"));
        // No hsc was seeded, so after the second run ends the high score equals the last score.
        Assert.Equal(Game.Pref("lsc"), Game.Pref("hsc"));
    }

    [Fact]
    public void HudButtonsSpendPowerupsAndControlTheRun()
    {
        Play("ni=1", "nu=1");
        CarBehaviour car = GameManager.instance.playerCarBehaviour;
        float speed = car.speed;
        // Nitro must lift speed above 1.9 times the start while nitro and nuke each use up their
        // preference count.
        Game.Run("press nitro", "press nuke", "press shoot", "wait 0.1");
        Assert.True(car.speed > 1.9f * speed && Game.Pref("ni") == 0 && Game.Pref("nu") == 0);
        Assert.True(Game.Find("bullet").transform.position.z > Game.Car.position.z);
        // With ni now 0, a second press prints "nitro is disabled", and three seconds later speed
        // is back under 1.5 times the start.
        Game.Run("press nitro", "wait 3");
        Assert.Contains("nitro is disabled", Game.Printed);
        Assert.True(car.speed < 1.5f * speed && !Game.Shows("bullet"));
        Game.Run("press pause", "wait 0.1");
        Assert.True(car.speed == 0f && Game.Shows("pausePanel") && !Game.Shows("hudPanel"));
        Game.Run("press resume", "wait 0.1");
        Assert.True(car.speed > 0f && Game.Shows("hudPanel"));
        Game.Run("press pause", "press restart", "wait 0.1");
        // Restart destroys the old car, so the held reference compares equal to null.
        Assert.True(car == null && Game.Shows("player"));
        Game.Run("press pause", "press home", "wait 0.1");
        Assert.True(Game.Shows("menuPanel"));
    }

    [Fact]
    public void CarSteersByButtonsTiltAndTheWheelAndBrakes()
    {
        Play();
        Game.Run("down left", "wait 0.2", "press brake", "wait 0.3", "up left");
        Assert.InRange(Game.Car.position.x, -6f, -4f);
        Game.Run("down right", "wait 1", "up right");
        Assert.InRange(Game.Car.position.x, 4f, 6f);
        float speed = GameManager.instance.playerCarBehaviour.speed;
        Game.Run("down brake", "wait 0.1");
        // Holding brake halves the speed, compared to zero decimal places.
        Assert.Equal(speed / 2f, GameManager.instance.playerCarBehaviour.speed, 0);
        Game.Run("up brake", "wait 0.1");
        Assert.True(GameManager.instance.playerCarBehaviour.speed > speed);
        PlayerPrefs.SetInt("steering", 0);
        // With steering mode 0, a -0.5 tilt for one second brings the car from about x 5 back to
        // within one unit of the centre.
        Game.Run("tilt -0.5", "wait 1", "tilt 0");
        Assert.InRange(Game.Car.position.x, -1f, 1f);
        PlayerPrefs.SetInt("steering", 2);
        // In steering mode 2 the touch starts at (210, 120), 50 pixels right of the circle's
        // centre at (160, 120).
        Game.Run("press pause", "press restart", "wait 0.1", "touch began 210 120", "wait 0.02");
        // Each step turns 45 degrees (i=1 gives 195, 155), so 24 steps make three turns, expected
        // to steer left.
        for (int i = 1; i <= 24; i++)
            Game.Run("touch moved " + (160 + Mathf.RoundToInt(50f * Mathf.Cos(i * Mathf.PI / 4f))) + " " + (120 + Mathf.RoundToInt(50f * Mathf.Sin(i * Mathf.PI / 4f))), "wait 0.02");
        Assert.True(TouchSteering.instance.steerValue > 0.2f && Game.Car.position.x < -0.3f);
    }

    [Fact]
    public void HudElementSitsAtItsBorderOrByItsParent()
    {
        Play();
        HudElementController pin = Game.Find("pause").GetComponent<HudElementController>();
        Vector3 corner = Camera.main.ViewportToWorldPoint(new Vector3(1f, 1f, Camera.main.nearClipPlane));
        Assert.True(pin.transform.position.x == corner.x && pin.transform.position.y == corner.y);
        // Once unaligned and parented to the car with width scale 2, the element should sit 2
        // units right of the car and level with it in z.
        pin.IsScreenAligned = false;
        pin.ParentObject = Game.Car;
        pin.IsWidthRelative = true;
        pin.WidthScale = 2f;
        Game.Run("wait 0.05");
        Assert.Equal(Game.Car.position.x + 2f, pin.transform.position.x, 3);
        Assert.Equal(Game.Car.position.z, pin.transform.position.z, 3);
    }
}
