using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh from the given prefs, as the example does, and plays it through the example's commands.
static class Game
{
    /// <summary>
    /// Fresh for every Start, so Printed holds only the current game's output; tests share this
    /// static, which is why parallel test runs are turned off.
    /// </summary>
    static StringWriter output;

    public static void Start(params string[] prefs)
    {
        // Clearing first means each game starts with only the prefs passed in.
        PlayerPrefs.DeleteAll();
        // Each pref is "key=value", split at the first '=' only, so the value may itself contain
        // '='. A pref with no '=' throws.
        foreach (string pref in prefs)
            PlayerPrefs.SetString(pref.Split('=', 2)[0], pref.Split('=', 2)[1]);
        // Static state left over from the previous test is reset here.
        GameManager.gameEnded = false;
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f;
        Input.touches = new Touch[0];
        PlayerLoop.quit = Billing.answersPaid = false;
        Console.SetOut(output = new StringWriter());
        Host.Start();
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    public static string Printed { get { return output.ToString(); } }
    /// <summary>
    /// Returns the first object with that name, or null if none; Text throws on a missing object.
    /// </summary>
    public static GameObject Find(string name) { return PlayerLoop.Objects().FirstOrDefault(g => g.name == name); }
    public static bool Shows(string name) { return Find(name) != null; }
    public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    public static Transform Car { get { return Find("player").transform; } }
}
