/*
 * Runs the main menu. Each button handler sets the string Panel, and Update reads it every frame
 * to show the matching panel and set Time.timeScale. Update also reads the PlayerPrefs keys
 * "Desert" and "Jungle" every frame to show either each level's button or its lock. Start sets up
 * audio, screen logging and ads, and the level buttons switch to the loading panel before loading
 * their scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Menumanager : MonoBehaviour 
{
	
	public GameObject Menupanel;
	public GameObject Statuspanel;
	public GameObject SceneSelectionpanel;
	public GameObject Escapepanel;
	public GameObject LoadingScenepanel;
	public GameObject SettingPanel;
	/// <summary>
	/// Holds the name of the panel Update shows. It must match one of the switch case strings
	/// exactly, or Update leaves every panel as it was.
	/// </summary>
	public string Panel;
	public AudioSource Audio;
	public AudioClip ButtonPress;

	public GameObject Desert;
	public GameObject DesertLock;
	public GameObject Jungle;
	public GameObject JungleLock;

	void Start () 
	{

		// This replaces any inspector-assigned Audio with this object's own AudioSource, which
		// every button sound then plays through.
		Audio = GetComponent<AudioSource>();
		Panel = "Menupanel";

		// The logging call runs only when an instance exists, so the menu still works without one.
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}

		if (Advertisement.isSupported) 
		{
			Advertisement.Initialize ("UNITY_ADS_GAME_ID", false);
		}
		else
		{
			Debug.Log("Platform not supported");
		}

		// Shows an interstitial, then requests the next one so it is ready for the following
		// return to the menu.
		AdmobAd.Instance().ShowInterstitialAd();

		AdmobAd.Instance().LoadInterstitialAd (true);

	}
	

	void Update ()
	{

		// Because this runs every frame, the chosen layout is applied again and again, so a
		// handler only needs to change Panel.
		switch (Panel)
		{
			
		case "Menupanel":
			// Sets time back to normal after the Status, Escape or Setting panels have paused it
			// at 0.
			Time.timeScale = 1;
			Menupanel.gameObject.SetActive(true);
			SceneSelectionpanel.gameObject.SetActive(false);
			Statuspanel.gameObject.SetActive(false);
			Escapepanel.gameObject.SetActive(false);
			LoadingScenepanel.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive(false);
			break;
			
		case "Statuspanel":
			Time.timeScale = 0;
			Menupanel.gameObject.SetActive(false);
			SceneSelectionpanel.gameObject.SetActive(false);
			Statuspanel.gameObject.SetActive(true);
			Escapepanel.gameObject.SetActive(false);
			LoadingScenepanel.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive(false);
			break;
			
		case "SceneSelectionpanel":
			// This case sets neither Time.timeScale nor the loading panel, so both keep whatever
			// state the previous panel left.
			Menupanel.gameObject.SetActive(false);
			SceneSelectionpanel.gameObject.SetActive(true);
			Statuspanel.gameObject.SetActive(false);
			Escapepanel.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive(false);
			break;
			
		case "Escapepanel":
			Time.timeScale = 0;
			Menupanel.gameObject.SetActive(false);
			SceneSelectionpanel.gameObject.SetActive(false);
			Statuspanel.gameObject.SetActive(false);
			Escapepanel.gameObject.SetActive(true);
			LoadingScenepanel.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive(false);
			break;
			
		case "SettingPanel":
			Time.timeScale = 0;
			Menupanel.gameObject.SetActive(false);
			SceneSelectionpanel.gameObject.SetActive(false);
			Statuspanel.gameObject.SetActive(false);
			Escapepanel.gameObject.SetActive(false);
			LoadingScenepanel.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive(true);
			break;
			
		case "LoadingScenepanel":
			// Mutes through GetComponent rather than the Audio field, though Start made the two
			// the same component.
			GetComponent<AudioSource>().mute = true;
			Menupanel.gameObject.SetActive(false);
			SceneSelectionpanel.gameObject.SetActive(false);
			Statuspanel.gameObject.SetActive(false);
			Escapepanel.gameObject.SetActive(false);
			LoadingScenepanel.gameObject.SetActive(true);
			SettingPanel.gameObject.SetActive(false);
			break;
			
		}
		
		// GetInt returns 0 for a missing key, so a level stays locked until its key is exactly 1;
		// a stored 2, for example, still shows the lock.
		if (PlayerPrefs.GetInt("Desert") == 1)
		{
			Desert.gameObject.SetActive(true);
			DesertLock.gameObject.SetActive(false);
		}
		else 
		{
			Desert.gameObject.SetActive(false);
			DesertLock.gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Jungle") == 1)
		{
			Jungle.gameObject.SetActive(true);
			JungleLock.gameObject.SetActive(false);
		}
		else 
		{
			Jungle.gameObject.SetActive(false);
			JungleLock.gameObject.SetActive(true);
		}

	}

	
	public void Play()
	{
		Panel = "SceneSelectionpanel";
		Audio.PlayOneShot(ButtonPress,0.7f);
	}
	
	public void Status()
	{
		Panel = "Statuspanel";
		Audio.PlayOneShot(ButtonPress,0.7f);
	}
	
	public void menu()
	{
		Panel = "Menupanel";
		Audio.PlayOneShot(ButtonPress,0.7f);

		AdmobAd.Instance().ShowInterstitialAd();
		
		AdmobAd.Instance().LoadInterstitialAd (true);
	}
	
	public void Setting()
	{
		Panel = "SettingPanel";
		Audio.PlayOneShot(ButtonPress,0.7f);
	}
	public void Exit()
	{
		Panel = "Escapepanel";
		Audio.PlayOneShot(ButtonPress,0.7f);
	}

	public void Yes()
	{
		// This closes the app on the exit confirmation with no sound or panel change first.
		Application.Quit();
	}
	public void No()
	{
		Panel = "Menupanel";
		Audio.PlayOneShot(ButtonPress,0.7f);

		AdmobAd.Instance().ShowInterstitialAd();
		
		AdmobAd.Instance().LoadInterstitialAd (true);
	}
	
	
	public void Moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Dev");
	}
	
	public void FaceBook()
	{
		Application.OpenURL("https://www.facebook.com/exampledev");
	}
	
	public void DesretB()
	{
		Audio.PlayOneShot(ButtonPress,0.7f);
		// Time.timeScale persists across scene loads, so it is reset to 1 in case a pause panel
		// left it at 0.
		Time.timeScale = 1;
		Panel = "LoadingScenepanel";
		Application.LoadLevel("DesertScene");
	}

	public void ForestB()
	{
		Audio.PlayOneShot(ButtonPress,0.7f);
		Time.timeScale = 1;
		Panel = "LoadingScenepanel";
		Application.LoadLevel("ForestScene");
	}
	public void JungleB()
	{
		Audio.PlayOneShot(ButtonPress,0.7f);
		Time.timeScale = 1;
		Panel = "LoadingScenepanel";
		Application.LoadLevel("JungleScene");
	}


	
}
