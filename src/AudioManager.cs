using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource AS_MUSIC;
    public AudioSource AS_SOUND;
    // One clip per AudioClipType, named after it.
    public AudioClip[] clips;
    public Sprite sprSoundOn;
    public Sprite sprSoundOff;
    public Dictionary<AudioClipType, AudioClip> audioDic = new Dictionary<AudioClipType, AudioClip>();

    void Awake()
    {
        // The first copy stays across scenes, so the music goes on; later copies destroy themselves.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        foreach (AudioClip clip in clips)
        {
            audioDic[(AudioClipType)Enum.Parse(typeof(AudioClipType), clip.name)] = clip;
        }
    }

    public void PlayMusic(AudioClipType type)
    {
        AS_MUSIC.clip = audioDic[type];
        AS_MUSIC.Play();
    }

    public void PlaySound(AudioClipType type)
    {
        AS_SOUND.PlayOneShot(audioDic[type]);
    }

    public Sprite GetSoundStatus()
    {
        return GameManager.dataSave.isSoundOn ? sprSoundOn : sprSoundOff;
    }

    // The one switch for all sound: flips sound and music together and returns the new state's sprite.
    public Sprite ChangeMusicStatus()
    {
        bool on = !GameManager.dataSave.isSoundOn;
        GameManager.dataSave.isSoundOn = on;
        GameManager.dataSave.isMusicOn = on;
        AS_MUSIC.mute = !on;
        AS_SOUND.mute = !on;
        return GetSoundStatus();
    }
}
