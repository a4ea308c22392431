using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the music and the sounds on its AudioSource; clips are read from Resources/Audio by name.
/// </summary>
public class AudioManager : SingletonDontDestoryUnity<AudioManager>
{
    public const string string_14 = "string_14";
    public const string string_15 = "string_15";
    public const string string_16 = "string_16";
    public const string string_24 = "string_24";

    private AudioSource audioSource;

    protected override void Awake()
    {
        base.Awake();
        this.audioSource = base.GetComponent<AudioSource>();
    }

    /// <summary>
    /// The music playing now fades out over fadeOut seconds, then the new one fades in over fadeIn
    /// seconds to volume. Asking for the music already playing changes nothing.
    /// </summary>
    public void PlayMusic(string clipName, bool loop, float volume, float fadeOut, float fadeIn)
    {
        if (this.audioSource.isPlaying && this.audioSource.clip != null && this.audioSource.clip.name == clipName)
        {
            return;
        }
        base.StopAllCoroutines();
        base.StartCoroutine(this.ChangeMusic(Resources.Load("Audio/" + clipName, typeof(AudioClip)) as AudioClip, loop, volume, fadeOut, fadeIn));
    }

    private IEnumerator ChangeMusic(AudioClip clip, bool loop, float volume, float fadeOut, float fadeIn)
    {
        if (this.audioSource.isPlaying)
        {
            yield return base.StartCoroutine(this.Fade(0f, fadeOut));
        }
        this.audioSource.clip = clip;
        this.audioSource.loop = loop;
        this.audioSource.volume = fadeIn > 0f ? 0f : volume;
        this.audioSource.Play();
        yield return base.StartCoroutine(this.Fade(volume, fadeIn));
    }

    private IEnumerator Fade(float volume, float seconds)
    {
        float start = this.audioSource.volume;
        for (float time = 0f; time < seconds; time += Time.deltaTime)
        {
            this.audioSource.volume = Mathf.Lerp(start, volume, time / seconds);
            yield return null;
        }
        this.audioSource.volume = volume;
    }

    public void PlaySound(string clipName)
    {
        this.audioSource.PlayOneShot(Resources.Load("Audio/" + clipName, typeof(AudioClip)) as AudioClip);
    }
}
