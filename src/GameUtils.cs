using UnityEngine;

public class GameUtils
{
    /// <summary>
    /// Puts the clip on the source and plays it.
    /// </summary>
    public static void playSoundBackGround(AudioClip clip, AudioSource source)
    {
        source.clip = clip;
        source.Play();
    }
}
