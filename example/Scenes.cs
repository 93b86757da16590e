// The game's two scenes, built from its components with their fields set as the Inspector would
// set them. Blank objects stand for the art and the models.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Guards against adding the two levels twice when Start is called again.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered)
            return;
        registered = true;
        // The menu is added first, and Host.Start loads level 0.
        PlayerLoop.AddLevel("main menu", MainMenu);
        PlayerLoop.AddLevel("lelevel 10 - city", City);
    }

    /// <summary>
    /// A new object is made at the world origin, and the parent setter keeps that world position.
    /// The object also leaves PlayerLoop's root list. The parents used in this file sit at the
    /// origin when their children are made, so each child's local position starts at zero.
    /// SetActive(false) runs after parenting, so an inactive child is switched off within its tree.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The component goes on a new child, not on the parent itself.
    /// </summary>
    static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    // A button that NGUI presses, with its click sound.
    static T Button<T>(GameObject parent, string name) where T : Component
    {
        // Every button gets the UIButton whose isEnabled Host.Press checks, so a script can block
        // presses by clearing that flag.
        GameObject g = Child(parent, name);
        g.AddComponent<UIButton>();
        g.AddComponent<UIPlaySound>();
        return g.AddComponent<T>();
    }

    // A child for each named field of c, holding the field's widget, or a blank sprite for a GameObject.
    static void Fill(Component c, params string[] fields)
    {
        // GetField finds public instance fields by exact name. A name with no such field gives
        // null and throws on the next line.
        foreach (string name in fields)
        {
            FieldInfo field = c.GetType().GetField(name);
            GameObject g = Child(c.gameObject, name);
            // A GameObject field gets the child itself, carrying a blank UISprite. Any other field
            // type, such as UILabel, is added as a component and that component is stored. For
            // example, Fill(hud, "score") makes a child score holding the widget of score's type.
            // A field type that is not a Component cannot be added.
            Component widget = g.AddComponent(field.FieldType == typeof(GameObject) ? typeof(UISprite) : field.FieldType);
            field.SetValue(c, field.FieldType == typeof(GameObject) ? g : widget);
        }
    }

    static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        // Handed to PlayerLoop.Prefab before any component is added. Instantiate later copies the
        // object with whatever it holds by then.
        PlayerLoop.Prefab(g);
        return g;
    }

    static void MainMenu()
    {
        Console.WriteLine("== main menu");
        var root = new GameObject("UI Root");
        root.AddComponent<Camera>();
        root.AddComponent<UICamera>();
        PanelSwitcher switcher = root.AddComponent<PanelSwitcher>();
        // The panels are made in this order, all inactive: 0 cash, 1 free, 2 gameover, 3 menu, 4
        // blank, 5 start. The indices below rely on this order.
        switcher.panels = new[] { "cash", "free", "gameover", "menu", "blank", "start" }.Select(n => Child(root, n + "Panel", false)).ToArray();
        // Fill makes all three as active UISprite children, and two of them are then hidden.
        Fill(switcher, "noCashPanel", "noPlayPanel", "bottomPanel");
        switcher.noPlayPanel.SetActive(false);
        switcher.bottomPanel.SetActive(false);
        Button<HomeButton>(switcher.bottomPanel, "home");
        RevivesHuehue revives = Add<RevivesHuehue>(switcher.bottomPanel, "revives");
        revives.text = revives.gameObject.AddComponent<UILabel>();
        GameObject bot = Child(switcher.bottomPanel, "bot");

        PanelCash cash = switcher.panels[0].AddComponent<PanelCash>();
        Fill(cash, "nukes", "nitros", "score");
        // The same bot object is shared by the cash, free and game-over panels.
        cash.bot = bot;
        // Two packs, each with its amount and a remoteName built as cash_ followed by the amount,
        // such as cash_10000.
        foreach (int amount in new[] { 10000, 50000 })
        {
            BuyCashButton pack = Button<BuyCashButton>(cash.gameObject, "cash" + amount);
            pack.amount = amount;
            pack.remoteName = "cash_" + amount;
        }

        PanelFree free = switcher.panels[1].AddComponent<PanelFree>();
        Fill(free, "nukes", "nitros", "score", "facebook", "video");
        free.bot = bot;

        PanelGameOver gameOver = switcher.panels[2].AddComponent<PanelGameOver>();
        Fill(gameOver, "hiscore", "currscore", "cash", "nukes", "nitros", "score");
        // The button also carries HideMeAfterClick, and the panel keeps only its object.
        gameOver.watchForCash = Button<HideMeAfterClick>(gameOver.gameObject, "watchForCash").gameObject;
        gameOver.botLan = bot;

        PanelMenu menu = switcher.panels[3].AddComponent<PanelMenu>();
        Fill(menu, "wheelOn", "accelOn", "buttonOn", "wheelOff", "accelOff", "buttonOff", "soundOn");
        // One DrivingModeButtons per enum value, each named after its value.
        foreach (DrivingModeButtons.DrivingMode mode in Enum.GetValues<DrivingModeButtons.DrivingMode>())
            Button<DrivingModeButtons>(menu.gameObject, mode.ToString()).drivingMode = mode;
        Button<SoundButton>(menu.gameObject, "sound");
        Button<StartButton>(menu.gameObject, "start");
        Button<QuitButton>(menu.gameObject, "quit");
        Button<PlayStore>(menu.gameObject, "playStore");
        Button<AppStore>(menu.gameObject, "appStore");
        Button<PanelStartButtons>(menu.gameObject, "more").action = PanelStartButtons.Action.more;

        var showroom = new GameObject("showroom");
        // The anchor starts inactive, so the cars made under it are active themselves but not in
        // the hierarchy until the anchor is shown.
        GameObject anchor = Child(showroom, "carsAnchor", false);
        LoopTrack loop = Add<LoopTrack>(showroom, "carCamera");
        loop.gameObject.AddComponent<Camera>();
        loop.loopObject = Child(showroom, "road").transform;
        loop.speed = 30f;

        PanelStart start = switcher.panels[5].AddComponent<PanelStart>();
        Fill(start, "braking", "handling", "speed", "brakingU", "handlingU", "speedU", "nukes", "nitros", "score");
        start.carsAnchor = anchor.transform;
        // Six cars, car0 to car5, line up with the six prizes, so car i costs carPrizes[i] and
        // car0 costs nothing.
        start.cars = Enumerable.Range(0, 6).Select(i => Child(anchor, "car" + i)).ToArray();
        start.carCamera = loop.gameObject;
        start.carPrizes = new[] { 0, 10000, 25000, 50000, 100000, 200000 };
        start.hearts = Enumerable.Range(0, 6).Select(i => Add<UISprite>(start.gameObject, "heart" + i).gameObject).ToArray();
        // The order of these names fixes the indices below: buy is 2, play is 3 and upgrade is 7.
        // Each name is also parsed, case-sensitively, as the button's Action.
        PanelStartButtons[] startButtons = "left right buy play getCash powerups getFreeCash upgrade".Split(' ').Select(action =>
        {
            PanelStartButtons b = Button<PanelStartButtons>(start.gameObject, action);
            b.action = Enum.Parse<PanelStartButtons.Action>(action);
            return b;
        }).ToArray();
        start.buyButton = startButtons[2].gameObject;
        // The price label is a child of the buy button.
        start.carPrizeOnButton = Add<UILabel>(start.buyButton, "prize");
        start.startButton = startButtons[3].GetComponent<UIButton>();
        start.upgradeButton = startButtons[7].GetComponent<UIButton>();
        Button<UpgradeCarButton>(start.gameObject, "upgradeCar");
        Button<BuyPowerupsButton>(start.gameObject, "buyPowerups");

        PanelUpgrade upgrade = Add<PanelUpgrade>(start.gameObject, "upgradePanel");
        Fill(upgrade, "braking", "handling", "speed", "brakingU", "handlingU", "speedU", "nukes", "nitros", "score");
        // Buttons follow the order of the UpgradeType values. The first three are handed to start
        // as its speed, handling and brake buttons, in that order.
        UIButton[] upgradeButtons = Enum.GetValues<BuyUpgradeButton.UpgradeType>().Select(type =>
        {
            BuyUpgradeButton b = Button<BuyUpgradeButton>(upgrade.gameObject, "upgrade" + type);
            b.upgradeType = type;
            // Each upgrade button gets a costText child and a monetkaIcon child.
            Fill(b, "costText", "monetkaIcon");
            return b.GetComponent<UIButton>();
        }).ToArray();
        start.speedButton = upgradeButtons[0];
        start.handButton = upgradeButtons[1];
        start.brakeButton = upgradeButtons[2];
        // The switcher holds the upgrade panel, which starts hidden once its buttons are wired.
        switcher.upgrade = upgrade.gameObject;
        upgrade.gameObject.SetActive(false);

        PanelPowerup powerup = Add<PanelPowerup>(start.gameObject, "powerupPanel");
        Fill(powerup, "nukes", "nitros", "score");
        foreach (BuyBonus.Powerup bonus in Enum.GetValues<BuyBonus.Powerup>())
            Button<BuyBonus>(powerup.gameObject, "buy" + bonus).powerup = bonus;
        switcher.powerup = powerup.gameObject;
        powerup.gameObject.SetActive(false);

        var music = new GameObject("music");
        // MusicManager on the same object plays this clip through this AudioSource.
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        music.AddComponent<MusicManager>();
    }

    static void City()
    {
        Console.WriteLine("== lelevel 10 - city");
        // Camera.main finds this camera by its tag.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 6f, -4962f);
        camera.AddComponent<Camera>();
        camera.AddComponent<StraightEndlessCamera>();

        // The bullet template has a Rigidbody, because CarBehaviour.Shoot sets the velocity of
        // each copy.
        GameObject bullet = Prefab("bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        // The base speed, which CarBehaviour multiplies by the brake and nitro factors.
        manager.speed = 20f;
        manager.carPrefabs = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject car = Prefab("car" + i);
            car.AddComponent<Rigidbody>();
            car.AddComponent<Collider>();
            car.AddComponent<MeshRenderer>();
            // Each of the six car templates fires copies of the one bullet template.
            car.AddComponent<CarBehaviour>().bulletPrefab = bullet;
            for (int w = 0; w < 4; w++)
            {
                DetachableWheel wheel = Add<DetachableWheel>(car, "wheel" + w);
                wheel.gameObject.AddComponent<MeshCollider>();
                wheel.gameObject.AddComponent<MeshRenderer>();
                // Wheels sit at x ±1 and z ±1.5: wheel0 front left, wheel1 front right, wheel2
                // rear left and wheel3 rear right, with +z as the car's forward.
                wheel.transform.localPosition = new Vector3(w % 2 == 0 ? -1f : 1f, 0f, w < 2 ? 1.5f : -1.5f);
            }
            return car;
        }).ToArray();

        // StraightEndlessGenerator copies this segment at its default spacing of 40.
        GameObject segment = Prefab("road");
        foreach (float x in new[] { -16f, 16f })
            Add<Collider>(segment, x < 0 ? "railLeft" : "railRight").transform.localPosition = Vector3.right * x;
        GenerateMobs mobs = segment.AddComponent<GenerateMobs>();
        // Three preset sets at z offsets 0, 13 and 26 within the segment.
        mobs.coinGenerationPresets = Presets(segment, 0f);
        mobs.coinGenerationPresets2 = Presets(segment, 13f);
        mobs.coinGenerationPresets3 = Presets(segment, 26f);
        // Three coin templates, each a trigger tagged Coin, the tag that
        // CarBehaviour.OnTriggerEnter collects.
        GameObject[] coins = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject coin = Prefab("coin" + i);
            coin.tag = "Coin";
            coin.AddComponent<Collider>().isTrigger = true;
            return coin;
        }).ToArray();
        mobs.coinPrefab = coins[0];
        mobs.coinPrefab2 = coins[1];
        mobs.coinPrefab3 = coins[2];
        new GameObject("generator").AddComponent<StraightEndlessGenerator>().segmentPrefab = segment;

        new GameObject("BonusManager").AddComponent<BonusManager>();
        var sounds = new GameObject("SoundManager");
        sounds.AddComponent<AudioSource>();
        SoundManager soundManager = sounds.AddComponent<SoundManager>();
        soundManager.hitSound = new AudioClip { name = "hit" };
        soundManager.deathSound = new AudioClip { name = "crash" };
        new GameObject("PlayerInput").AddComponent<PlayerInput>();

        var ui = new GameObject("UI Root");
        ui.AddComponent<Camera>();
        ui.AddComponent<UICamera>();
        // the wheel sits at a fifth of the screen's width and a quarter of its height
        TouchSteering steering = Add<TouchSteering>(ui, "touchSteering");
        steering.steeringWheel = Child(ui, "steeringWheel").transform;
        // With the UI camera at the origin, orthographic size 5 and an 800 by 480 screen, the view
        // is 16.67 by 10 units. So x -5 maps to viewport 0.2 and y -2.5 maps to 0.25.
        steering.steeringWheel.position = new Vector3(-5f, -2.5f, 0f);

        HUD hud = Add<HUD>(ui, "HUD");
        Fill(hud, "doublePoints", "gold", "speedArrow", "score", "time", "nukes", "nitros", "lives", "bonusPowerSlider");
        hud.life = Add<UISprite>(hud.gameObject, "lifeIcon");
        hud.nuke = Add<UISprite>(hud.gameObject, "nukeIcon");
        hud.nitro = Add<UISprite>(hud.gameObject, "nitroIcon");
        // Seven hearts, each with its own on sprite as a child, matched by index in heartsOn.
        hud.hearts = Enumerable.Range(0, 7).Select(i => Add<UISprite>(hud.gameObject, "heart" + i)).ToArray();
        hud.heartsOn = hud.hearts.Select(h => Add<UISprite>(h.gameObject, "on")).ToArray();
        hud.hud = Add<UIPanel>(hud.gameObject, "hudPanel");
        hud.pause = Add<UIPanel>(hud.gameObject, "pausePanel");
        // The order of this list fixes the button order that GetComponentsInChildren returns
        // below.
        foreach (string action in "nitro nuke shoot revive pause left right down resume restart home".Split(' '))
        {
            // A substring test: resume, restart and home go on the pause panel, and the rest go on
            // the hud panel.
            UIPanel panel = "resume restart home".Contains(action) ? hud.pause : hud.hud;
            // The down button is named brake, but its Action is still parsed from down.
            Button<HUDButtons>(panel.gameObject, action == "down" ? "brake" : action).action = Enum.Parse<HUDButtons.Action>(action);
        }
        // The indices count UIButtons under hud in tree order. They assume no field filled above
        // is a UIButton, giving 0 nitro, 1 nuke, 2 shoot, 3 revive, 4 pause, 5 left, 6 right and 7
        // brake, then the three pause buttons.
        UIButton[] buttons = hud.GetComponentsInChildren<UIButton>(true);
        hud.nitrobutton = hud.turbo = buttons[0];
        hud.nukebutton = buttons[1];
        hud.lifebutton = buttons[3];
        hud.reviveButton = buttons[3].gameObject;
        hud.reviveText = Add<UILabel>(hud.reviveButton, "reviveText");
        hud.leftBtn = buttons[5].gameObject;
        hud.rightBtn = buttons[6].gameObject;
        // The pause button is pinned to the screen's top right corner.
        HudElementController pin = buttons[4].gameObject.AddComponent<HudElementController>();
        pin.IsScreenAligned = true;
        pin.AlignPosition = HudElementController.BorderPart.RightTop;
        // Both start hidden. The true argument above counts inactive buttons anyway.
        hud.reviveButton.SetActive(false);
        hud.pause.gameObject.SetActive(false);
    }

    // Two ways of placing a row of coins across the road, one of which a segment takes.
    static Transform[] Presets(GameObject segment, float z)
    {
        // Each call makes two presets, one at x -8 and one at x 8, named like coins13right. Each
        // holds three points 4 apart in z, so z 13 gives points at 13, 17 and 21.
        return new[] { -8f, 8f }.Select(x =>
        {
            GameObject preset = Child(segment, "coins" + z + (x < 0 ? "left" : "right"));
            for (int i = 0; i < 3; i++)
                Child(preset, "point" + i).transform.localPosition = new Vector3(x, 0f, z + 4f * i);
            return preset.transform;
        }).ToArray();
    }
}
