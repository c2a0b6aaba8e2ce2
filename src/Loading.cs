/*
 * Fills a loading bar and percentage text by a fixed step each frame. At 100 it loads the menu
 * scene, swaps the texts, turns Center green and logs an analytics screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public Transform LoadingBar;
    public Transform TextIndicator;
    public Transform Loadingtext;
    public Transform OpeningText;
    public GameObject Center;

    [SerializeField]
    private float currentAmmount;

    // Use this for initialization
    void Start () {

        AdmobAd.Instance().LoadInterstitialAd(true);
        AdmobAd.Instance().ShowInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {

        if (currentAmmount < 100)
        {
            // The step is per frame, not per second: 100 / 0.3 is about 334 frames, roughly 5.6
            // seconds at 60 fps. The cast truncates, so 99.9 shows as 99%.
            currentAmmount += 0.3f;
            TextIndicator.GetComponent<Text>().text = ((int)currentAmmount).ToString() + "%";
            Loadingtext.gameObject.SetActive(true);
            OpeningText.gameObject.SetActive(false);
        }
        else
        {
            Application.LoadLevel("menu");
            Loadingtext.gameObject.SetActive(false);
            OpeningText.gameObject.SetActive(true);
            Center.GetComponent<Image>().color = Color.green;

            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("loading");
            }
        }

        LoadingBar.GetComponent<Image>().fillAmount = currentAmmount / 100;
	}
}
