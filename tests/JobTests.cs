using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of shared/design.md, through the example's scenes, button calls and frame step.</summary>
public class JobTests
{
    // The engine's state is static: each test starts as a fresh run of the game would.
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        PlayerLoop.Quit = false;
    }

    static void Run(string command) { Program.Do(command); }
    static GameObject Find(string name) { return GameObject.Find(name); }
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    [Fact]
    public void LoadingFillsTheBarThenOpensTheMenu()
    {
        Scenes.Open(0);
        Time.timeScale = 0;
        GameObject center = Find("Center");
        Run("60");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(-120, Find("Spinner").transform.eulerAngles.z, 3);
        Assert.Equal("18%", Text("TextIndicator"));
        Assert.Equal(0.18f, Find("LoadingBar").GetComponent<Image>().fillAmount, 3);
        Run("275");
        Assert.Equal("menu", PlayerLoop.SceneName);
        Assert.Equal(Color.green, center.GetComponent<Image>().color);
    }
}
