/*
 * Drives the example's scenes through Program.Do and PlayerLoop.Step and checks panels, texts,
 * time scale, saved prefs, lion positions and console output after a button or a number of frames.
 * The engine and the game keep their state in static fields. For that reason the assembly
 * attribute turns off xUnit's parallel runs, and the constructor, which xUnit runs before every
 * test, resets prefs, time scale, volume and the quit flag, while Scenes.Open rebuilds the scene
 * at each test's start. At 60 frames a second, 60 frames make one scaled second while timeScale is
 * 1.
 */
using System;
using System.IO;
using System.Linq;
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
        // Without this, a saved high score, unlock flag or sound setting from an earlier test
        // would show up in the next test's menu and level texts.
        PlayerPrefs.DeleteAll();
        // A test that ends paused or on game over leaves timeScale at 0, which would freeze
        // deltaTime, and with it every countdown, in the next test.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // Program.Do runs no frames while Quit is set, and the menu's Yes button leaves it set.
        PlayerLoop.Quit = false;
    }

    /// <summary>
    /// A button's name runs one frame, with the click between Starts and Updates, and a number runs
    /// that many frames. Each command prints the state after it.
    /// </summary>
    static void Run(string command) { Program.Do(command); }
    static GameObject Find(string name) { return GameObject.Find(name); }
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    static int Lions() { return PlayerLoop.objects.Count(o => o.name == "Lion(Clone)"); }

    static string Output(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { act(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    // Wave 1 comes 5 s after StartB.
    static GameObject FirstLion(int level)
    {
        Scenes.Open(level);
        Run("StartB");
        // The first frame is the click. 310 frames at 1/60 s pass the 5 scaled seconds with ten
        // frames to spare.
        Run("310");
        return Find("Lion(Clone)");
    }

    [Fact]
    public void LoadingFillsTheBarThenOpensTheMenu()
    {
        Scenes.Open(0);
        // This is set after the build but before any Start, so the assertion below shows that the
        // loading scene puts timeScale back to 1 within its first 60 frames.
        Time.timeScale = 0;
        // Kept as a reference because after the switch to the menu Find no longer reaches it. Its
        // Image still holds the colour set before the load.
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
            // At speed 1 a frame may move the camera at most 1/60 of a unit, and 0.0001 absorbs
            // float error.
            Assert.True(Vector3.Distance(before, cam.transform.position) <= cam.speed / 60 + 0.0001f);
            // Coming within 1 unit counts as reaching a point, and the points must be met in the
            // order p2, p3, p4, p1.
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
        // The 80 frames after StartB are about 1.3 scaled seconds, which the timer shows as 0:1.
        Run("80");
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

    [Fact]
    public void MenuButtonsSwitchPanelsAndTimeScaleAndYesQuits()
    {
        Scenes.Open(1);
        Menumanager menu = Find("Menumanager").GetComponent<Menumanager>();
        GameObject[] panels = { menu.Menupanel, menu.Statuspanel, menu.SceneSelectionpanel, menu.Escapepanel, menu.SettingPanel };
        (string button, GameObject panel, float timeScale)[] steps = { ("Status", menu.Statuspanel, 0), ("Play", menu.SceneSelectionpanel, 0),
            ("menu", menu.Menupanel, 1), ("Setting", menu.SettingPanel, 0), ("No", menu.Menupanel, 1), ("Exit", menu.Escapepanel, 0) };
        foreach (var step in steps)
        {
            Run(step.button);
            // Comparing with a one-element sequence checks that exactly the expected one of these
            // five panels is on and the rest are off.
            Assert.Equal(new[] { step.panel }, panels.Where(p => p.activeSelf));
            Assert.Equal(step.timeScale, Time.timeScale);
        }
        Run("Yes");
        Assert.True(PlayerLoop.Quit);
    }

    [Fact]
    public void DesertAndJungleStayLockedUntilTheirFlagAndEachButtonLoadsItsLevel()
    {
        Scenes.Open(1);
        Run("1");
        Assert.True(Find("DesertLock") && Find("JungleLock") && !Find("Desert") && !Find("Jungle"));
        PlayerPrefs.SetInt("Desert", 1);
        PlayerPrefs.SetInt("Jungle", 1);
        // One more frame already shows the levels open, so the flags are read after the menu's
        // Start as well.
        Run("1");
        Assert.True(Find("Desert") && Find("Jungle") && !Find("DesertLock") && !Find("JungleLock"));
        foreach (var (button, level) in new[] { ("DesretB", "DesertScene"), ("ForestB", "ForestScene"), ("JungleB", "JungleScene") })
        {
            // The menu is reopened each time because the previous button's LoadLevel switched to a
            // level at the end of its own frame.
            Scenes.Open(1);
            Run(button);
            Assert.Equal(level, PlayerLoop.SceneName);
        }
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        string output = Output(() => { Scenes.Open(1); Run("Moregames"); Run("FaceBook"); Scenes.Open(2); Run("Rate"); });
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Dev", output);
        Assert.Contains("OpenURL https://www.facebook.com/exampledev", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", output);
    }

    [Fact]
    public void SoundAndMusicFlipTheSettingIconsVolumeAndMusic()
    {
        Scenes.Open(1);
        AudioSource music = Find("MusicManager").GetComponent<AudioSource>();
        Run("SoundOnOff");
        Run("MusicOnOff");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.True(Find("SoundOff") && Find("MusicOff") && !Find("SoundOn") && !Find("MusicOn"));
        Assert.Equal(0, AudioListener.volume);
        Assert.False(music.isPlaying);
        Run("SoundOnOff");
        Run("MusicOnOff");
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.True(Find("SoundOn") && Find("MusicOn") && !Find("SoundOff") && !Find("MusicOff"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void AKillScoresFiveKeepsTheHighScoreAndUnlocksLevels()
    {
        FirstLion(2);
        Run("shoot");
        Run("1");
        Assert.Equal(1, Score.LionKilled);
        Assert.Equal("1", Text("Waves"));
        Assert.Equal(" 5", Text("ScoreText"));
        Assert.Equal("LION KILLED : 1", Text("LionKilledText"));
        Assert.Equal("YOUR SCORES : 5", Text("YourScoreText"));
        Assert.Equal(5, PlayerPrefs.GetInt("HighScxore"));
        // 250 unlocks the desert but not the jungle, and 500 unlocks the jungle too, so the
        // jungle's score lies above 250 and no higher than 500.
        Score.score = 250;
        Run("1");
        Assert.Equal(1, PlayerPrefs.GetInt("Desert"));
        Assert.Equal(0, PlayerPrefs.GetInt("Jungle"));
        Score.score = 500;
        Run("1");
        Assert.Equal(1, PlayerPrefs.GetInt("Jungle"));
        Scenes.Open(2);
        Run("1");
        Assert.Equal("YOUR SCORES : 0", Text("YourScoreText"));
        Assert.Equal("HIGHEST SCORE : 500", Text("HighScoreText"));
    }

    [Fact]
    public void ALionWandersRoarsChargesAndEndsTheGameOrDiesOnceWhenShot()
    {
        GameObject lion = FirstLion(2);
        LionAI ai = lion.GetComponent<LionAI>();
        Animation animation = lion.GetComponent<Animation>();
        // rate is set by hand to steer the lion's next choice: 20 gives walk, 14 gives a roar
        // within 60 frames, and 0 gives a run.
        ai.rate = 20;
        Run("1");
        Assert.Equal("walk", animation.playing);
        ai.rate = 14;
        Run("60");
        Assert.Equal("roar", animation.playing);
        Assert.Equal(1, lion.GetComponent<AudioSource>().oneShots);
        ai.rate = 0;
        Run("1");
        Assert.Equal("run", animation.playing);
        // Stepping one frame at a time stops the loop on the first frame of the jump attack, by
        // which point the lion is within 7 units of the Player.
        for (int i = 0; i < 600 && animation.playing != "jumpAttack"; i++) PlayerLoop.Step();
        Assert.True(Vector3.Distance(lion.transform.position, ai.player.transform.position) <= 7);
        Run("110");
        Assert.True(Find("Gamepanel"));
        // Game over comes between 110 and 130 frames after the attack begins, and it adds the
        // lion's second one-shot.
        Run("20");
        Assert.True(Find("GameOverPanel") && !Find("Gamepanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, lion.GetComponent<AudioSource>().oneShots);

        lion = FirstLion(2);
        Run("shoot");
        Assert.Equal("death", lion.GetComponent<Animation>().playing);
        // The only lion already has Bullet 1, so this finds no target, prints no lion to shoot and
        // runs no frame. The kill is still counted once.
        Run("shoot");
        Run("300");
        Assert.Equal(1, Score.LionKilled);
        Assert.True(lion);
        // The lion is still there 300 frames after the shot and is gone 70 frames later.
        Run("70");
        Assert.False(lion);
    }

    [Fact]
    public void ALevelTwoLionChargesWithoutARoar()
    {
        GameObject lion = FirstLion(3);
        LionAI1 ai = lion.GetComponent<LionAI1>();
        // A rate of 12 keeps the walk and the AI lowers it, while -1 sets off the charge.
        ai.rate = 12;
        Run("1");
        Assert.Equal("walk", lion.GetComponent<Animation>().playing);
        Assert.True(ai.rate < 12);
        ai.rate = -1;
        Run("1");
        Assert.Equal("run", lion.GetComponent<Animation>().playing);
        float before = Vector3.Distance(lion.transform.position, ai.player.transform.position);
        Run("1");
        // 0.1 units a frame is 6 units a scaled second toward the Player.
        Assert.Equal(before - 0.1f, Vector3.Distance(lion.transform.position, ai.player.transform.position), 0.001f);
        for (int i = 0; i < 600 && lion.GetComponent<Animation>().playing != "jumpAttack"; i++) PlayerLoop.Step();
        Run("130");
        Assert.True(Find("GameOverPanel"));
        Assert.Equal(1, lion.GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void WavesComeOnlyWhileTimeRunsAndAfterTheLastLionIsGone()
    {
        Scenes.Open(2);
        // Frames run while timeScale is 0 bring no lion, since the wave countdown loses nothing
        // while deltaTime is 0.
        Run("600");
        Assert.Equal(0, Lions());
        Run("StartB");
        Run("310");
        Assert.Equal(1, Lions());
        Assert.Equal(2, Find("GameManager").GetComponent<WaveSpawner>().NextWave);
        Assert.Equal(1, GameManager.Currentwave);
        Run("shoot");
        // The countdown to wave 2 waits until the shot lion is destroyed, and 5 s later two copies
        // appear, by 670 frames after the shot.
        Run("600");
        Assert.Equal(0, Lions());
        Run("70");
        Assert.Equal(2, Lions());
        Assert.Equal(2, GameManager.Currentwave);
    }

    [Fact]
    public void EditorMarkersDrawTheirSpheres()
    {
        Scenes.Open(2);
        // gizmos runs no frame and only sends OnDrawGizmos to the active parts. The expected lines
        // are built with the stub's own Color and Vector3 formats.
        string output = Output(() => Run("gizmos"));
        Assert.Contains("sphere " + Color.yellow + " radius 1 at " + Find("WayPoint1").transform.position, output);
        Assert.Contains("sphere " + Color.red + " radius 0.5 at " + Find("SpawnPoint1").transform.position, output);
    }

    [Fact]
    public void TheScriptsCallsReachTheAdAndAnalyticsStandIns()
    {
        string output = Output(() => { Scenes.Open(1); Run("1"); Run("menu"); });
        Assert.Contains("Google Analytics: screen Main Menu", output);
        Assert.Contains("Platform not supported", output);
        Assert.Contains("AdMob: interstitial shown", output);
    }

    [Fact]
    public void APanelNameMatchingNoCaseLeavesThePanelsAsTheyWere()
    {
        Scenes.Open(1);
        Run("Status");
        // An unmatched name must change no panel: the menu stays on Statuspanel with time stopped,
        // and the level below stays on StartGamePanel.
        Find("Menumanager").GetComponent<Menumanager>().Panel = "Nowhere";
        Run("1");
        Assert.True(Find("Statuspanel") && !Find("Menupanel"));
        Assert.Equal(0, Time.timeScale);
        Scenes.Open(2);
        Run("1");
        Find("GameManager").GetComponent<GameManager>().Panel = "Nowhere";
        Run("1");
        Assert.True(Find("StartGamePanel") && !Find("Gamepanel"));
    }

    [Fact]
    public void AFirstRunStoresTrueForSoundAndMusicAndASavedFalseStays()
    {
        Scenes.Open(1);
        Run("1");
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        PlayerPrefs.SetString("MusicOn", "False");
        Scenes.Open(1);
        Run("1");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.False(Find("MusicManager").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void RestartReloadsTheSameLevelAndHomeOpensTheMenu()
    {
        Scenes.Open(3);
        Run("StartB");
        Run("Pause");
        GameObject before = Find("GameManager");
        // Restart from the pause reloads the desert level at the end of that frame, so the old
        // GameManager is already destroyed.
        Run("Restart");
        Assert.Equal("DesertScene", PlayerLoop.SceneName);
        Assert.False(before);
        Run("1");
        Assert.True(Find("StartGamePanel"));
        Run("Home");
        Assert.Equal("menu", PlayerLoop.SceneName);
    }
}
