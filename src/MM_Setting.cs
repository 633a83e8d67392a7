/*
 * Loads, applies and saves the menu's settings toggles and sensitivity slider. Start caches the
 * Transforms under OBSound, hooks each control's onValueChanged to a handler, then calls
 * defaultsetting, which seeds PlayerPrefs on first run and pushes stored values into the controls,
 * the PlayerPref statics, audio volumes and the quality level. Each handler then mirrors a later
 * change into the toggle's look, the static and the saved key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class MM_Setting : MonoBehaviour {

    public Toggle sound;
    public Toggle music;
    public Toggle quality;
    public Toggle auto_shoot;
    public Slider sensitivity;
    public AudioSource bbmusic;
    public Transform OBSound;
    /// <summary>
    /// Filled in Start with OBSound and its active descendants; volume changes walk this list.
    /// </summary>
    public Transform[] ObSound_no;

    void Start()
    {
        
       
       ObSound_no =  OBSound.GetComponentsInChildren<Transform>();
        // Listeners are added before defaultsetting, so when it sets isOn or value to a different
        // stored value the handlers run too and write the same values back.
        sound.onValueChanged.AddListener((bool value) => { Sound(value); });
        music.onValueChanged.AddListener((bool value) => { Music(value); });
        quality.onValueChanged.AddListener((bool value) => { Quality(value); });
        auto_shoot.onValueChanged.AddListener((bool value) => { Auto_shoot(value); });
        
        sensitivity.onValueChanged.AddListener((float a) => { ValueChangeCheck(); });

       
       
        
        defaultsetting();
     }
    private void ValueChangeCheck()
    {
        
        // Sensitivity goes to the static and is saved under "sensivity" on every slider change.
        PlayerPref.Sensitivity = sensitivity.value;
        PlayerPrefs.SetFloat("sensivity", PlayerPref.Sensitivity);
    }
    public void defaultsetting()
    {
        // A missing "sound" key marks a first run: sound, music, auto shoot and low quality all
        // start on and sensitivity at 1.
        if(!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound",1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("autoshoot", 1);
            PlayerPrefs.SetInt("lowquality", 1);
            PlayerPrefs.SetFloat("sensivity", 1f);
        }
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            PlayerPref.IsSoundOn = true;
            sound.isOn = true;      
            // A toggle's "Background" image is hidden when its option is on and shown when off, so
            // each toggle needs a child of that name.
            sound.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;         
            foreach (Transform a in ObSound_no)
            {
                if (a.GetComponent<AudioSource>())
                {
                    a.GetComponent<AudioSource>().volume = 1;
                }
                // This check comes after the general one, so an AudioSource on an object named
                // "Fire" ends at 0.1 instead of 1.
                if (a.name == "Fire" && a.GetComponent<AudioSource>())
                {
                    a.GetComponent<AudioSource>().volume = 0.1f;
                }              
            }
        }
        else
        {
            
            PlayerPref.IsSoundOn = false;
            sound.isOn = false;
            // Sound off sets every cached AudioSource to 0.
            foreach (Transform a in ObSound_no)
            {
                if (a.GetComponent<AudioSource>())
                {
                    a.GetComponent<AudioSource>().volume = 0;
                }
            }
        }
        if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPref.IsMusicOn = true;
            music.isOn = true;
            music.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            bbmusic.Play();
        }
        else
        {
            
            PlayerPref.IsMusicOn = false;
            music.isOn = false;
            // On load, music off stops playback; the Music handler pauses instead.
            bbmusic.Stop();
        }
        if (PlayerPrefs.GetInt("autoshoot") == 1)
        {
            PlayerPref.AutoFire = true;
            auto_shoot.isOn = true;
            auto_shoot.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
        }
        else
        {
            PlayerPref.AutoFire = false;
            auto_shoot.isOn = false;
        }
        if(PlayerPrefs.GetInt("lowquality")==1)
        {
            PlayerPref.IsQualityLow = true;           
            quality.isOn = true;
            quality.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            // Low quality selects quality level 3 and high selects 4, by index in the project's
            // quality list.
            QualitySettings.SetQualityLevel(3);
        }
        else
        {
            QualitySettings.SetQualityLevel(4);
            PlayerPref.IsQualityLow = false;            
            quality.isOn = false;
        }
        // Read after the first-run seeding, so a new install gets sensitivity 1.
        PlayerPref.Sensitivity = PlayerPrefs.GetFloat("sensivity");
        sensitivity.value = PlayerPref.Sensitivity;
    }
	// Update is called once per frame
	void Update () {
	
	}
    void Sound(bool value)
    {
        if (value)
        {
            sound.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            PlayerPref.IsSoundOn = true;
            PlayerPrefs.SetInt("sound", 1);
            foreach (Transform a in ObSound_no)
            {
                if (a.GetComponent<AudioSource>())
                {
                    a.GetComponent<AudioSource>().volume = 1;
                }
                if (a.name == "Fire" && a.GetComponent<AudioSource>())
                {
                    a.GetComponent<AudioSource>().volume = 0.1f;
                }
            }
        }
        else
        {
            sound.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsSoundOn = false;
            PlayerPrefs.SetInt("sound", 0);
            foreach (Transform a in ObSound_no)
            {
                if (a.GetComponent<AudioSource>())
                {
                    a.GetComponent<AudioSource>().volume = 0;
                }
            }
        }
    }
    void Music(bool value)
    {
        if (value)
        {
            music.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            PlayerPref.IsMusicOn = true;
            PlayerPrefs.SetInt("music", 1);
            // Play starts a stopped clip and UnPause resumes a paused one, so music continues
            // where Pause left it.
            if (!bbmusic.isPlaying)
            {
                bbmusic.Play();
            }
            bbmusic.UnPause();
        }
        else
        {
            music.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsMusicOn = false;
            PlayerPrefs.SetInt("music", 0);
            // Pause rather than Stop keeps the playback position.
            bbmusic.Pause();
        }
    }
     void Quality(bool value)
    {
        if(value)
        {
            quality.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            PlayerPref.IsQualityLow = true;
            PlayerPrefs.SetInt("lowquality", 1);
            // Same pair as defaultsetting: 3 for low, 4 for high.
            QualitySettings.SetQualityLevel(3);
        }
        else
        {          
            quality.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsQualityLow = false;
            PlayerPrefs.SetInt("lowquality", 0);
            QualitySettings.SetQualityLevel(4);
        }
    }
    void Auto_shoot(bool value)
    {
        if (value)
        {
            // Auto shoot only updates the toggle image, the static flag and the saved key.
            auto_shoot.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            PlayerPref.AutoFire = true;
            PlayerPrefs.SetInt("autoshoot", 1);
        }
        else
        {
            auto_shoot.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
            PlayerPref.AutoFire = false;
            PlayerPrefs.SetInt("autoshoot", 0);

        }
    }
}
