/*
 * Pairs an audio clip with a source; SetSource must run before Play.
 */
using UnityEngine;

[System.Serializable]
public class Sound {

    public AudioClip clip;
    public AudioSource source;

    public void SetSource(AudioSource _source)
    {
        source = _source;
        source.clip = clip;
    }

    public void Play()
    {
        source.Play();
    }
}
