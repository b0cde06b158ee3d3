/*
 * Keeps one music player alive across scene loads. It sets the global volume to 0 when
 * "volume_off" is 1. Each frame the source has stopped, it replays current_track, or plays a
 * random clip from otherClip if no track is set.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class music_plays : MonoBehaviour
{
    public AudioClip current_track;
    public AudioClip[] otherClip;

    private AudioSource audioSource;
    private int cl;

    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetInt("Gem", 10);
        }
        AudioListener.volume = 1 - PlayerPrefs.GetInt("volume_off");

        DontDestroyOnLoad(gameObject);
        audioSource = GetComponent<AudioSource>();
    }

    public virtual void Update()
    {
        if (current_track == null)
        {
            if (!audioSource.isPlaying)
            {
                cl++;
                if (cl > 10)
                    cl = 0;
                // Range(0, 10) gives 0 to 9, so otherClip needs at least ten clips. This value
                // replaces the counter set just above.
                cl = UnityEngine.Random.Range(0, 10);
                audioSource.clip = otherClip[cl];
                audioSource.Play();
            }
        }
        else
        {
            if (!audioSource.isPlaying)
            {
                audioSource.clip = current_track;
                audioSource.Play();
            }
        }
    }

    public virtual void Main()
    {
    }
}
