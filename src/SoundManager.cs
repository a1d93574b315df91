using UnityEngine;

/// <summary>
/// Plays the menu and race sound effects and the background music. A saved "SoundPP" or "MusicPP"
/// key means that sound or music is muted.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
    public AudioClip _popUpAppear;
    public AudioClip _buttonClick;
    public AudioClip _CoinCollect;
    public AudioClip _CrowdCheer;
    public AudioClip _install_1;
    public AudioClip _install_2;
    public AudioClip _install_3;
    public AudioClip RaceStart;
    public AudioClip SelectTruck;
    public AudioSource BackgroundMusic;
    public AudioSource SoundFx;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Applies the saved mute state and starts the music unless it is muted. Called again after a
    /// race, which stops the music.
    /// </summary>
    public void Start()
    {
        SoundFx.mute = PlayerPrefs.HasKey("SoundPP");
        BackgroundMusic.mute = PlayerPrefs.HasKey("MusicPP");
        if (!BackgroundMusic.mute)
        {
            BackgroundMusic.Play();
        }
    }

    public void PlaySoundFx(AudioClip clip)
    {
        if (!PlayerPrefs.HasKey("SoundPP"))
        {
            SoundFx.PlayOneShot(clip);
        }
    }

    public void MuteSound()
    {
        Toggle("SoundPP");
        SoundFx.mute = PlayerPrefs.HasKey("SoundPP");
    }

    public void MuteMusic()
    {
        Toggle("MusicPP");
        BackgroundMusic.mute = PlayerPrefs.HasKey("MusicPP");
        if (BackgroundMusic.mute)
        {
            BackgroundMusic.Stop();
        }
        else
        {
            BackgroundMusic.Play();
        }
    }

    void Toggle(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }
        else
        {
            PlayerPrefs.SetInt(key, 1);
        }
        PlayerPrefs.Save();
    }
}
