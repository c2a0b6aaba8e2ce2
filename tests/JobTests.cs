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

    [Fact]
    public void TheMenuCameraTravelsFromPointToPoint()
    {
        Scenes.Open(1);
        CameraMove cam = Find("Main Camera").GetComponent<CameraMove>();
        GameObject[] points = { cam.p2, cam.p3, cam.p4, cam.p1 };
        int reached = 0;
        for (int frame = 0; frame < 1200 && reached < points.Length; frame++)
        {
            Vector3 before = cam.transform.position;
            PlayerLoop.Step();
            Assert.True(Vector3.Distance(before, cam.transform.position) <= cam.speed / 60 + 0.0001f);
            if (Vector3.Distance(cam.transform.position, points[reached].transform.position) < 1) reached++;
        }
        Assert.Equal(points.Length, reached);
    }

    [Fact]
    public void ALevelOpensFrozenUntilStartBThenPausesAndResumes()
    {
        Scenes.Open(2);
        Run("1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("StartGamePanel"));
        Assert.Null(Find("Player"));
        Run("StartB");
        Run("60");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Gamepanel") && Find("Player") && !Find("StartGamePanel"));
        Assert.Equal("0:1", Text("TimerText"));
        Assert.Equal(" 0", Text("ScoreText"));
        Run("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("Pausepanel") && !Find("Gamepanel"));
        Run("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Gamepanel"));
    }
}
