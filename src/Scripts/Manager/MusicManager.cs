/*
 * Plays its AudioSource's clip, muted only when the sound pref is 0; with no pref set it plays.
 */
using UnityEngine;

public class MusicManager : SingletonBehaviour<MusicManager> {

    void Start()
    {
        Refresh();
        audio.Play();
    }

    public void Refresh()
    {
        audio.mute = PlayerPrefs.GetInt("sound", 1) == 0;
    }
}
