using UnityEngine;

/// <summary>
/// Plays the game's clips: looping clips are the music, on one source; one-shots are sounds.
/// </summary>
public class AudionManger : MonoBehaviour
{
    public static AudionManger inter;
    public static bool soundOff;
    public static bool musiceOff;
    public AudioClip[] audioClips;
    AudioSource musicSource;
    AudioSource soundSource;

    void Awake()
    {
        inter = this;
        musicSource = gameObject.AddComponent<AudioSource>();
        soundSource = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        // The music follows the settings' flag at once, also while it plays.
        musicSource.mute = musiceOff;
    }

    public void Play(string clipName)
    {
        Play(clipName, false);
    }

    public void Play(string clipName, bool loop)
    {
        foreach (AudioClip clip in audioClips)
            if (clip.name == clipName)
                Play(clip, loop, false, 0);
    }

    public void Play(AudioClip clip, bool loop, bool mute, int priority)
    {
        AudioSource source = loop ? musicSource : soundSource;
        source.clip = clip;
        source.loop = loop;
        source.mute = mute || (loop ? musiceOff : soundOff);
        source.priority = priority;
        source.Play();
    }
}
