/*
 * Keeps the run's score, kill count and elapsed time in static fields that GameManager and the
 * lion scripts read and add to. Start resets them, and each frame updates the stored high score
 * and level unlock flags, then redraws the text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

    public static int score;
    public int HighScore;
    public Text ScoreText; 
    public Text HighScoreText;

    public static int LionKilled;
    public Text lionKilledText;

    public Text TimeText;
    public static float timer;
    public static float minutes;
    public static float seconds;

    // Use this for initialization
	void Start () {
        timer = 0;
        LionKilled = 0;

        score = 0;
        // The key is read and written in Update under this exact spelling, so both must change
        // together.
        HighScore = PlayerPrefs.GetInt("HighScxore", 0);
	}
	
	// Update is called once per frame
	void Update () {

        // Time.deltaTime is scaled, so the timer stops while GameManager holds timeScale at 0.
        timer = timer + Time.deltaTime;
        minutes = Mathf.Floor(timer / 60);
        // Example: if timer is 125.4, minutes is 2 and seconds is 5.4, which shows as 2:5
        // with no padding zero.
        seconds = timer % 60;

        if(score > HighScore)
        {
            HighScore = score;
            PlayerPrefs.SetInt("HighScxore", score);
        }

        // Both flags are written again every frame once reached. A score of 500 or more sets both.
        if (score >= 250)
        {
          
            PlayerPrefs.SetInt("Desert",1);
            print("unlock");
        }
        if (score >= 500)
        {
            PlayerPrefs.SetInt("Jungle",1);
        }
        lionKilledText.text = "LION KILLED : " + LionKilled;
        ScoreText.text = "YOUR SCORES : "+ score;
        HighScoreText.text = "HIGHEST SCORE : "+HighScore;
        TimeText.text = "TIME DURATION : " + minutes + ":" +Mathf.Floor(seconds);
	}
}
