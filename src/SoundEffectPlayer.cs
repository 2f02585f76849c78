using UnityEngine;
using UnityEngine.Audio;

public class SoundEffectPlayer : MonoBehaviour
{
    private void Awake()
    {
        // The most recently awakened component becomes the shared instance, and OnDestroy clears
        // it only while it still points here.
        SoundEffectPlayer.instance = this;
    }

    private void Start()
    {
    }

    private void OnDestroy()
    {
        if (SoundEffectPlayer.instance == this)
        {
            SoundEffectPlayer.instance = null;
        }
    }

    public void PlaySound(AudioClip pClip, SoundSource pTag, float volume, float pitch)
    {
        // Effects are skipped when BGMPlayer.instance reports that they cannot play, so
        // BGMPlayer.instance must already be set.
        if (!BGMPlayer.instance.canFXPlay)
        {
            return;
        }

        // The tag's enum value indexes audioSource, so each tag owns one channel and a new sound
        // on it cuts off the previous one.
        int num = (int)pTag;
        if (this.audioSource[num].isPlaying)
        {
            this.audioSource[num].Stop();
        }

        this.audioSource[num].priority = 50;
        this.audioSource[num].pitch = pitch;
        this.audioSource[num].clip = pClip;
        this.audioSource[num].volume = volume;
        this.audioSource[num].Play();
    }

    public void StopAllSound()
    {
        // Stops every channel but leaves each clip and setting assigned.
        foreach (AudioSource audioSource in this.audioSource)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
        }
    }

    public AudioSource[] audioSource;

    public static SoundEffectPlayer instance;
}
