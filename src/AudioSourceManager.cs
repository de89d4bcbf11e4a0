/*
 * Keeps one AudioSource, added in Awake, for music. PlayAudio and StopAudio act only when the
 * playing state differs. OnPlayClip plays a one-shot clip loaded from Resources, but only while
 * Data_audio_state is saved as 1.
 */
using UnityEngine;
public class AudioSourceManager : MonoBehaviour
{
    AudioSource _music;
    void Awake()
    {
        _music = gameObject.AddComponent<AudioSource>();
    }
    public void PlayAudio()
    {
        if (!_music.isPlaying)
        {
            _music.Play();
        }
    }
    public void StopAudio()
    {
        if (_music.isPlaying)
        {
            _music.Stop();
        }
    }
    public void OnPlayClip(string path)
    {
        if (PlayerPrefs.GetInt(DataCounts.Data_audio_state) == 1)
        {
            _music.PlayOneShot(Resources.Load<AudioClip>(path));
        }
    }
}
