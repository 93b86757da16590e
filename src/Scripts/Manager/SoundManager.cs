/*
 * Plays the hit and crash clips once each through its AudioSource, but only while the sound pref
 * is 1, which is also its default.
 */
using UnityEngine;

public class SoundManager : SingletonBehaviour<SoundManager> {
    public AudioClip hitSound;
    public AudioClip deathSound;

    public void PlayHitSound()
    {
        Play(hitSound);
    }

    public void PlayDeathSound()
    {
        Play(deathSound);
    }

    void Play(AudioClip clip)
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            audio.PlayOneShot(clip);
        }
    }
}
