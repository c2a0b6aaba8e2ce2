/*
 * Keeps two settings, SoundOn and MusicOn, stored in PlayerPrefs as the strings True or False, and
 * applies them every frame. Sound sets the global AudioListener.volume to 0 or 1; music plays or
 * pauses this object's AudioSource; the matching on and off button objects are shown or hidden.
 * The toggle methods only flip and save the stored string, and the next Update performs the audio
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {

    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject MusicOn;
    public GameObject MusicOff;
    void Start()
    {
        // Play is called before the setting is read, so with music off the first Update pauses it
        // again.
        GetComponent<AudioSource>().Play();
        // Any stored value other than False, including a missing key, is rewritten as True. After
        // this, Update always finds one of its two strings.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    void Update()
    {
        //////////////////SOUND///////////////////
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            // Only exact values of 0 or 1 are flipped, so a volume between them set elsewhere is
            // left as it is while sound is on.
            if (AudioListener.volume == 0)
            {
                AudioListener.volume = 1;
            }
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            if (AudioListener.volume == 1)
            {
                AudioListener.volume = 0;
            }
        }
        //////////////////MUSIC///////////////////
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Pause();
            }
        }
       
    }
    public void SoundOnOff()
    {
        // The buttons are switched here as well, although Update would set the same state on the
        // next frame.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Mirrors SoundOnOff for the MusicOn key. A value other than True or False matches neither
    /// branch and is left unchanged.
    /// </summary>
    public void MusicOnOff()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }

}
