/*
 * Drives the in-game screens from the Panel string. Buttons and the lion's GameOver coroutine only
 * set Panel, and Update reapplies that screen's layout every frame: it shows or hides each panel,
 * the player, CFPP and the score bar, mutes this object's audio, and freezes time for the
 * game-over, pause and start screens. Each frame it also copies Score's static counters into its
 * Text fields and reads the wave number from a WaveSpawner. Start opens on the start screen, finds
 * the player by tag, logs an analytics screen and sets up ads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

    public GameObject Gamepanel;
    public GameObject GameOverPanel;
    public GameObject Pausepanel;
    public GameObject LoadingMenupanel;
    public GameObject StartGamePanel;
    public GameObject ScoreBar;
    /// <summary>
    /// Screen state. It must match one of the five case labels in Update, or the last layout stays
    /// in place.
    /// </summary>
    public string Panel;

    public GameObject Player;
    public GameObject StatusPanel;

    public int TotalLion;
    public int Killed;
    public GameObject CFPP;

    public AudioSource Audio;
    public AudioClip ButtonPress;

    /// <summary>
    /// Set every frame to WaveSpawner.NextWave minus 1.
    /// </summary>
    public static int Currentwave;

    public Text Waves;
    public Text ScoreText;
    public Text TimerText;
    void Start () 
    {
        // The StartGamePanel case sets Time.timeScale to 0, so play waits until StartB runs.
        Panel = "StartGamePanel";
        Audio = GetComponent<AudioSource>();
        Player = GameObject.FindWithTag("Player");

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("GamePlay");
        }
        
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
        
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
	
	// Update is called once per frame
	void Update () 
    {
        Killed = Score.LionKilled;
        Waves.text = "" + Killed;
        ScoreText.text = " " + Score.score;
        TimerText.text = "" + Score.minutes + ":" + Mathf.Floor(Score.seconds);
       

        // A WaveSpawner is needed on this same GameObject; without one, reading NextWave throws.
        Currentwave = GetComponent<WaveSpawner>().NextWave - 1;
            // Because this runs every frame, the layout is forced again even if something else
            // toggles these objects.
            switch (Panel)
        {
            // This case leaves Time.timeScale alone, so StartB and Resume set it back to 1
            // themselves.
            case "Gamepanel": GetComponent<AudioSource>().mute = false; Gamepanel.gameObject.SetActive(true); GameOverPanel.gameObject.SetActive(false); Pausepanel.gameObject.SetActive(false); LoadingMenupanel.gameObject.SetActive(false); Player.gameObject.SetActive(true); StatusPanel.gameObject.SetActive(false); CFPP.gameObject.SetActive(true); StartGamePanel.gameObject.SetActive(false); ScoreBar.gameObject.SetActive(true); break;
            case "GameOverPanel": Time.timeScale = 0; GetComponent<AudioSource>().mute = true; Gamepanel.gameObject.SetActive(false); GameOverPanel.gameObject.SetActive(true); Pausepanel.gameObject.SetActive(false); LoadingMenupanel.gameObject.SetActive(false); Player.gameObject.SetActive(false); StatusPanel.gameObject.SetActive(true); CFPP.gameObject.SetActive(false); StartGamePanel.gameObject.SetActive(false); ScoreBar.gameObject.SetActive(false); break;
            case "Pausepanel": Time.timeScale = 0; GetComponent<AudioSource>().mute = true; Gamepanel.gameObject.SetActive(false); GameOverPanel.gameObject.SetActive(false); Pausepanel.gameObject.SetActive(true); LoadingMenupanel.gameObject.SetActive(false); Player.gameObject.SetActive(false); StatusPanel.gameObject.SetActive(true); CFPP.gameObject.SetActive(false); StartGamePanel.gameObject.SetActive(false); ScoreBar.gameObject.SetActive(false); break;
            // Time.timeScale is left as it was; Home sets this state just before loading the menu
            // scene.
            case "LoadingMenupanel": GetComponent<AudioSource>().mute = true; Gamepanel.gameObject.SetActive(false); GameOverPanel.gameObject.SetActive(false); Pausepanel.gameObject.SetActive(false); LoadingMenupanel.gameObject.SetActive(true); Player.gameObject.SetActive(false); StatusPanel.gameObject.SetActive(false); CFPP.gameObject.SetActive(false); StartGamePanel.gameObject.SetActive(false); ScoreBar.gameObject.SetActive(false); break;
            case "StartGamePanel": Time.timeScale = 0; GetComponent<AudioSource>().mute = true; Gamepanel.gameObject.SetActive(false); GameOverPanel.gameObject.SetActive(false); Pausepanel.gameObject.SetActive(false); LoadingMenupanel.gameObject.SetActive(true); Player.gameObject.SetActive(false); StatusPanel.gameObject.SetActive(false); CFPP.gameObject.SetActive(false); StartGamePanel.gameObject.SetActive(true); ScoreBar.gameObject.SetActive(false); break;
        }
	}
    public void Pause()
    {
        // Only the state changes here. The next Update freezes time and hides the game, and a
        // Unity ad is shown if one is ready.
        Panel = "Pausepanel";
        Audio.PlayOneShot(ButtonPress, 0.7f);
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }
    public void Restart()
    {
        // Reloads the current scene by index. Time.timeScale is engine-wide and survives the
        // reload, so it is set back to 1 separately.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
        Audio.PlayOneShot(ButtonPress, 0.7f);
    }
    public void StartB()
    {
        Panel = "Gamepanel";
        Time.timeScale = 1;
        Audio.PlayOneShot(ButtonPress, 0.7f);
    }
    public void Resume()
    {
        Panel = "Gamepanel";
        Time.timeScale = 1;
        Audio.PlayOneShot(ButtonPress, 0.7f);
        // Resume also shows an interstitial through AdmobAd and then requests the next one.
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    public void Home()
    {
        Audio.PlayOneShot(ButtonPress, 0.7f);
        Panel = "LoadingMenupanel";
        Application.LoadLevel("menu");

    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

}
