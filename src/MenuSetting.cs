/*
 * Loads and applies sound settings. LoadSetting reads the saved volume and on/off flag, then
 * SetMute pushes them into the toggle, the AudioMixer and the slider. The isStart flag suppresses
 * click sounds while loading. Muting drives the mixer's "SoundVol" to -80, and otherwise the
 * slider value is passed to the mixer unchanged.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class MenuSetting : MonoBehaviour
{
    private static MenuSetting _instance;

    public static MenuSetting Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuSetting>();
            }
            return _instance;
        }
    }

    [SerializeField] public AudioMixer audioMixer;

    [SerializeField] public Toggle soundToggle;
    [SerializeField] public Slider soundSlider;
    float currentSoundVol;
    bool soundMute;
    int soundOn;
    bool isStart;

    // Start is called before the first frame update
    void Start()
    {
        LoadSetting();
    }

    public void LoadSetting()
    {
        isStart = true;

        // The defaults are volume 5 and SoundOn 0, so sound starts muted on a first run.
        currentSoundVol = PlayerPrefs.GetFloat("SoundVolume", 5);
        soundOn = PlayerPrefs.GetInt("SoundOn", 0);
        soundMute = soundOn == 0;

        SetMute();
        isStart = false;
    }

    public void SetMute()
    {
        // The toggle being on means muted.
        soundToggle.isOn = soundMute;
        SoundToggle(soundMute);
        SetSoundVol(currentSoundVol);
    }

    
    public void SetSoundVol(float soundVol)
    {
        soundSlider.value = soundVol;
        currentSoundVol = soundVol;

        // While muted, the slider only updates the remembered volume; nothing is applied to the
        // mixer or saved until sound is turned back on.
        if (soundMute)
        {

        }
        else
        {
          audioMixer.SetFloat("SoundVol", soundVol);
          PlayerPrefs.SetFloat("SoundVolume", currentSoundVol);
          PlayerPrefs.Save();     

          if (!isStart)
          {
            AudioManager.Instance.PlaySound("Button01");
          }
        }

    }

    


    public void SoundToggle(bool isSoundMute)
    {
        if (!isSoundMute)
        {
            // Restores the remembered volume, so a volume of 5 set earlier comes back on unmute.
            audioMixer.SetFloat("SoundVol", currentSoundVol);

            soundOn = 1;
            soundMute = false;
            PlayerPrefs.SetInt("SoundOn", soundOn);
            PlayerPrefs.Save();
            if (!isStart)
            {
                AudioManager.Instance.PlaySound("Button01");
            }
        }

        else
        {

            // -80 dB is the lowest level an AudioMixer parameter attenuates to.
            audioMixer.SetFloat("SoundVol", -80);

            soundOn = 0;
            soundMute = true;
            PlayerPrefs.SetInt("SoundOn", soundOn);
            PlayerPrefs.Save();

        }
    }
}
