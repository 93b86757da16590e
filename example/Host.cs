// The start: it does Unity's part for the game's scripts and no more. It registers the two scenes,
// loads the main menu and plays it from commands typed one a line, in frames of 1/60 s.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        // A first argument names the file that PlayerPrefs reads here and rewrites on each change.
        // It is loaded before Start, so the menu's scripts see the saved values from their first
        // frame.
        if (args.Length > 0)
            PlayerPrefs.Load(args[0]);
        Start();
        string line;
        // Reading stops at the end of input, at a line that trims to quit, or once
        // Application.Quit has set PlayerLoop.quit.
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        Frame();
    }

    public static void Run(string line)
    {
        // Splits at the first space only: "touch began 100 200" gives the word touch and the
        // argument "began 100 200". An empty or unknown word falls to the help text.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            // press sends OnPress(true) and then OnPress(false) with no frame between them. down
            // and up send one half each, so a hold can last across waits.
            case "press": Press(arg, true, false); break;
            case "down": Press(arg, true); break;
            case "up": Press(arg, false); break;
            case "wait":
                // Seconds round to whole frames: wait 0.5 plays 30 frames, while wait 0.001 and
                // any negative number play none.
                for (int i = (int)Math.Round(Number(arg) * 60f); i > 0 && !PlayerLoop.quit; i--)
                    Frame();
                break;
            case "touch":
                string[] touch = arg.Split(' ');
                // Replaces every earlier touch with this one, with fingerId 0. The phase name is
                // matched ignoring case, and a missing coordinate or a bad number throws.
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(touch[0], true), position = new Vector2(Number(touch[1]), Number(touch[2])) } };
                break;
            // Only x is set. PlayerInput clamps it to -1..1 and uses it as the steer when the
            // steering pref is 0.
            case "tilt": Input.acceleration = new Vector3(Number(arg), 0f, 0f); break;
            case "collide": Collide(arg); break;
            case "show": Show(); break;
            default: Console.WriteLine("commands: press|down|up NAME, wait SECONDS, touch began|moved|stationary|ended X Y, tilt X, collide NAME, show, quit"); break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any machine locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frame()
    {
        PlayerLoop.Frame(1f / 60f);
        // a touch that began or moved is stationary from the next frame on; an ended one is gone
        Input.touches = Input.touches.Where(t => t.phase < TouchPhase.Ended).Select(t => new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary }).ToArray();
    }

    static GameObject Find(string name)
    {
        // Takes the first object of that name that PlayerLoop.Objects yields. The note is printed
        // here, so each caller only has to return on null.
        GameObject found = PlayerLoop.Objects().FirstOrDefault(g => g.name == name);
        if (found == null)
            Console.WriteLine("no active object " + name);
        return found;
    }

    // An NGUI press: none reaches a disabled button.
    static void Press(string name, params bool[] halves)
    {
        GameObject target = Find(name);
        if (target == null)
            return;
        UIButton button = target.GetComponent<UIButton>();
        // Only the UIButton flag stops a press, so an object without a UIButton still gets
        // OnPress.
        if (button != null && !button.isEnabled)
            Console.WriteLine(name + " is disabled");
        else
            foreach (bool isDown in halves)
                target.SendMessage("OnPress", isDown);
    }

    // What the physics reports when the player's car meets the nearest active object of that name.
    static void Collide(string name)
    {
        GameObject car = Find("player");
        Collider mine = car == null ? null : car.GetComponent<Collider>();
        // Only objects of that name that carry a Collider count, and the nearest by centre
        // distance wins. With the car at z 0 and colliders at z 10 and 30, the one at 10 is hit.
        Collider other = car == null ? null : PlayerLoop.Objects().Where(g => g.name == name).Select(g => g.GetComponent<Collider>())
            .Where(c => c != null).OrderBy(c => (c.transform.position - car.transform.position).magnitude).FirstOrDefault();
        if (other == null || !other.enabled || !mine.enabled)
            Console.WriteLine("no contact with " + name);
        else if (other.isTrigger)
        {
            // A trigger sends OnTriggerEnter both ways, and each side receives the other's
            // collider.
            car.SendMessage("OnTriggerEnter", other);
            other.gameObject.SendMessage("OnTriggerEnter", mine);
        }
        else
        {
            // A solid contact sends each side a Collision that names only the other's collider.
            car.SendMessage("OnCollisionEnter", new Collision { collider = other });
            other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = mine });
        }
    }

    static void Show()
    {
        GameObject player = PlayerLoop.Objects().FirstOrDefault(g => g.name == "player");
        if (player != null)
            Console.WriteLine("player at x " + player.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture)
                + ", z " + player.transform.position.z.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (GameObject g in PlayerLoop.Objects())
        {
            UILabel label = g.GetComponent<UILabel>();
            UISprite sprite = g.GetComponent<UISprite>();
            UIButton button = g.GetComponent<UIButton>();
            if (label == null && sprite == null && button == null)
                continue;
            string path = g.name;
            // Prefixes each ancestor's name, which gives paths such as UI Root/HUD/score.
            for (Transform t = g.transform.parent; t != null; t = t.parent)
                path = t.gameObject.name + "/" + path;
            // The label's text is shown in quotes, the sprite's fill to two decimals, and a button
            // as [on] or [off] by its isEnabled.
            Console.WriteLine(path + (label != null ? " \"" + label.text + "\"" : "")
                + (sprite != null ? " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
                + (button != null ? button.isEnabled ? " [on]" : " [off]" : ""));
        }
    }
}
