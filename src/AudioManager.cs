using UnityEngine;

/// <summary>
/// Plays the music and the sounds.
/// </summary>
public class AudioManager : SingletonDontDestoryUnity<AudioManager>
{
    public const string string_14 = "string_14";
    public const string string_15 = "string_15";
    public const string string_16 = "string_16";
    public const string string_24 = "string_24";

    public void PlayMusic(string clipName, bool loop, float volume, float fadeOut, float fadeIn)
    {
        throw new System.NotImplementedException();
    }

    public void PlaySound(string clipName)
    {
        throw new System.NotImplementedException();
    }
}
