using UnityEngine;
using UnityEngine.Audio;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    [SerializeField]
    private AudioMixer _audioMixer;

    public float musicaVolume, efeitoVolume;

    /// <summary>
    /// Every scene holds a GameManager; only the first is kept across scenes, and a later copy
    /// destroys itself.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // The volumes are in decibels, set on the mixer's exposed parameters.
    public void SetMusicVolume(float musicVolume)
    {
        musicaVolume = musicVolume;
        _audioMixer.SetFloat("MusicVolume", musicVolume);
    }

    public void SetSFXVolume(float sfxVolume)
    {
        efeitoVolume = sfxVolume;
        _audioMixer.SetFloat("SFXVolume", sfxVolume);
    }
}
