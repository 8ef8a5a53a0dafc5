/*
 * Plays menu and effect audio and keeps mute choices in PlayerPrefs. If the key "SoundPP" exists,
 * effects are muted; if "MusicPP" exists, music is muted. Only whether a key exists is checked,
 * never its value. Effects use this object's AudioSource and music uses BackgroundMusic. Start
 * applies the saved state, and each toggle changes the audio and the key together.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoSingleton<SoundManager>
{
    private bool playmusic, playsound;
    [Space(5)]
    [Header("SoundFX")]
    public AudioClip _buttonClick;
    public AudioClip _install_1, _install_2, _install_3;
    public AudioClip _popUpAppear, _CoinCollect, _TireScreech, _CrowdCheer;
    public AudioClip _coin, _fuel, FuelWarning;
    [Header("Background")]
    [Space(5)]
    public AudioClip MenuSound;
    public AudioClip GamePlaySound;
    [Header("Background AudioSource")]
    [Space(5)]

    public AudioSource BackgroundMusic;
    public Text BgText;
    private void Awake()
    {
        Instance = this;
    }
    public void Start()
    {
        BackgroundMusic.clip = MenuSound;
        GetComponent<AudioSource>().mute = PlayerPrefs.HasKey("SoundPP");
        playsound = PlayerPrefs.HasKey("SoundPP");
        // BgMusic runs one second later and plays or stops according to MusicPP, e.g. with no key
        // the menu clip starts after 1 s.
        Invoke("BgMusic", 1);
        BackgroundMusic.GetComponent<AudioSource>().mute = PlayerPrefs.HasKey("MusicPP");
    }

    void BgMusic()
	{
        if (!PlayerPrefs.HasKey("MusicPP"))
        {
            BackgroundMusic.Play();
        }
        else
		{
            BackgroundMusic.Stop();
		}
    }

    /// <summary>
    /// If the key exists, music was muted, so it resumes and the key is deleted; otherwise music
    /// stops and the key is set. BgText then offers the opposite action for the next press.
    /// </summary>
    public void MuteMusic()
    {
        if(PlayerPrefs.HasKey("MusicPP"))
		{
            BackgroundMusic.Play();
            BgText.text = "Do you want to Mute Music?";
            PlayerPrefs.DeleteKey("MusicPP");
		}
        else
		{
            BackgroundMusic.Stop();
            BgText.text = "Do you want to UnMute Music?";
            PlayerPrefs.SetInt("MusicPP", 1);

        }

    }
    public void MuteSound()
    {
      
        // playsound holds the muted state, not the playing state: true mutes the effects source
        // and stores SoundPP.
        playsound = !playsound;
        GetComponent<AudioSource>().mute = playsound;
        if (playsound)
		{
            BgText.text = "Do you want to UnMute Sound?";
            PlayerPrefs.SetInt("SoundPP",1);
        }
	    else
		{
            BgText.text = "Do you want to Mute Sound?";
            PlayerPrefs.DeleteKey("SoundPP");
        }

    }
    /// <summary>
    /// The clip is assigned even while muted; only Play is skipped when SoundPP exists.
    /// </summary>
    public void PlaySoundFx(AudioClip _clip)
    {
        GetComponent<AudioSource>().clip = _clip;
        if (!PlayerPrefs.HasKey("SoundPP"))
            GetComponent<AudioSource>().Play();
    }
    public void PlayBackGround(AudioClip _clip)
    {
        BackgroundMusic.clip = _clip;
        if (!PlayerPrefs.HasKey("MusicPP"))
            BackgroundMusic.Play();
    }
    /// <summary>
    /// isSoundFx picks the effects source; otherwise BackgroundMusic. The given clip replaces the
    /// current one before stopping.
    /// </summary>
    public void StopBackGround(AudioClip _clip, bool isSoundFx)
    {
        if (isSoundFx)
        {
            GetComponent<AudioSource>().clip = _clip;
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            BackgroundMusic.clip = _clip;
            BackgroundMusic.Stop();
        }
    }
    public void PlayDelay(AudioClip _clip, float _delay, bool isSoundFx)
    {
        if (isSoundFx)
        {
            GetComponent<AudioSource>().clip = _clip;
            GetComponent<AudioSource>().PlayDelayed(_delay);
        }
        else
        {
            BackgroundMusic.clip = _clip;
            BackgroundMusic.PlayDelayed(_delay);
        }
    }
}
