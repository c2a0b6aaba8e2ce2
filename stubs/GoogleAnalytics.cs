// Stand-in for the Google Analytics plug-in's GoogleAnalytics component. No analytics service is reached:
// a logged screen is written to the console.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    /// <summary>The one in the loaded scene; it tests false once its scene is gone.</summary>
    public static GoogleAnalytics instance;

    public GoogleAnalytics() { instance = this; }

    public void LogScreen(string title) { Console.WriteLine("Google Analytics: screen " + title); }
}
