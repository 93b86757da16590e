// Stand-in for Unity's static services: Application, Debug, PlayerPrefs (kept in memory and, where the
// host names a file, in plain key=value lines), Input and Screen (set by the host), Time, the yield
// instructions and the Inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static void LoadLevel(int index) { PlayerLoop.LoadLevel(index); }
        public static void LoadLevel(string name) { PlayerLoop.LoadLevel(name); }
        public static void Quit() { PlayerLoop.quit = true; }
        /// <summary>
        /// Only prints the script; in a Unity web player build it runs in the hosting page.
        /// </summary>
        public static void ExternalEval(string script) { Debug.Log("ExternalEval: " + script); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string file;

        // For the host: reads the file, and writes each change back to it.
        public static void Load(string path)
        {
            file = path;
            prefs.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    if (line.Contains('='))
                        prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Vector3 acceleration;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate { }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped; in Unity it places the component in the editor's Add Component
        /// menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
