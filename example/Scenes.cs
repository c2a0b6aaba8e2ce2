// Unity's part: the five scenes of the build, in build order, made in code with the objects and inspector
// values that the scene files would hold.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene into PlayerLoop's object list on demand: the static constructor gives
/// PlayerLoop one build action per scene, and Open or a script's LoadLevel later runs the action at
/// the chosen index once the old objects are dropped.
/// </summary>
public static class Scenes
{
    /// <summary>The objects of the loaded scene that the scripts switch on and off.</summary>
    public static readonly List<GameObject> Switched = new List<GameObject>();

    static Scenes()
    {
        // Registration order is the build index: 0 loading, 1 menu, 2 ForestScene, 3 DesertScene,
        // 4 JungleScene. The tests open levels by these numbers, and Application.LoadLevel(name)
        // finds the same index by name.
        Register("loading", BuildLoading);
        Register("menu", BuildMenu);
        Register("ForestScene", () => BuildLevel(false));
        // Only DesertScene gets the LionAI1 lion. The forest and jungle levels share this layout
        // and LionAI.
        Register("DesertScene", () => BuildLevel(true));
        Register("JungleScene", () => BuildLevel(false));
    }

    static void Register(string name, Action build)
    {
        // Switched is cleared before each build so that it holds only the new scene's objects.
        // PlayerLoop.Load has already removed the old objects from the scene, but this list would
        // still hold them.
        PlayerLoop.Register(name, () => { Switched.Clear(); build(); });
    }

    /// <summary>
    /// Loads at once, unlike Application.LoadLevel, which only marks the index for the end of the
    /// frame.
    /// </summary>
    public static void Open(int index) { PlayerLoop.Load(index); }

    /// <summary>
    /// Every object sits on the ground plane at y 0. The GameObject constructor already adds it to
    /// the loaded scene.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, z);
        return made;
    }

    /// <summary>
    /// Also listed in Switched, which Program.Show prints as the objects that are on.
    /// </summary>
    static GameObject Switch(string name)
    {
        GameObject made = Make(name);
        Switched.Add(made);
        return made;
    }

    static T Add<T>(string name) where T : Component, new() { return Make(name).AddComponent<T>(); }

    /// <summary>
    /// A clip is only a name here, which is enough for the stub AudioSource, since it counts
    /// one-shots and plays nothing.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static void BuildLoading()
    {
        Loading loading = Add<Loading>("Loading");
        loading.LoadingBar = Add<Image>("LoadingBar").transform;
        loading.Center = Add<Image>("Center").gameObject;
        loading.TextIndicator = Add<Text>("TextIndicator").transform;
        loading.Loadingtext = Switch("Loadingtext").transform;
        loading.OpeningText = Switch("OpeningText").transform;
        Add<LoadingScene>("Spinner");
        Add<GoogleAnalytics>("GoogleAnalytics");
    }

    static void BuildMenu()
    {
        Menumanager menu = Add<Menumanager>("Menumanager");
        menu.gameObject.AddComponent<AudioSource>();
        menu.ButtonPress = Clip("ButtonPress");
        menu.Menupanel = Switch("Menupanel");
        menu.Statuspanel = Switch("Statuspanel");
        menu.SceneSelectionpanel = Switch("SceneSelectionpanel");
        menu.Escapepanel = Switch("Escapepanel");
        menu.LoadingScenepanel = Switch("LoadingScenepanel");
        menu.SettingPanel = Switch("SettingPanel");
        menu.Desert = Switch("Desert");
        menu.DesertLock = Switch("DesertLock");
        menu.Jungle = Switch("Jungle");
        menu.JungleLock = Switch("JungleLock");

        MusicManager music = Add<MusicManager>("MusicManager");
        music.gameObject.AddComponent<AudioSource>();
        music.SoundOn = Switch("SoundOn");
        music.SoundOff = Switch("SoundOff");
        music.MusicOn = Switch("MusicOn");
        music.MusicOff = Switch("MusicOff");

        // The corners of a square of side 5.
        CameraMove cam = Add<CameraMove>("Main Camera");
        cam.Cam = cam.gameObject;
        cam.speed = 1;
        cam.p1 = Make("p1");
        cam.p2 = Make("p2", 5);
        cam.p3 = Make("p3", 5, 5);
        cam.p4 = Make("p4", 0, 5);
        // Each scene makes its own GoogleAnalytics, whose constructor points
        // GoogleAnalytics.instance at it.
        Add<GoogleAnalytics>("GoogleAnalytics");
    }

    /// <summary>A level: the Player at the origin, ten waypoints on a ring of radius 20, three spawn points
    /// further off, and the lion that WaveSpawner copies, switched off.</summary>
    static void BuildLevel(bool levelTwo)
    {
        GameManager game = Add<GameManager>("GameManager");
        WaveSpawner spawner = game.gameObject.AddComponent<WaveSpawner>();
        game.gameObject.AddComponent<AudioSource>();
        game.ButtonPress = Clip("ButtonPress");
        game.Gamepanel = Switch("Gamepanel");
        game.GameOverPanel = Switch("GameOverPanel");
        game.Pausepanel = Switch("Pausepanel");
        game.LoadingMenupanel = Switch("LoadingMenupanel");
        game.StartGamePanel = Switch("StartGamePanel");
        game.ScoreBar = Switch("ScoreBar");
        game.StatusPanel = Switch("StatusPanel");
        game.Player = Switch("Player");
        // The tag lets FindWithTag("Player") reach it, but FindWithTag, like Find, skips it while
        // it is switched off.
        game.Player.tag = "Player";
        game.CFPP = Switch("CFPP");
        game.Waves = Add<Text>("Waves");
        game.ScoreText = Add<Text>("ScoreText");
        game.TimerText = Add<Text>("TimerText");

        Score score = Add<Score>("Score");
        score.lionKilledText = Add<Text>("LionKilledText");
        score.ScoreText = Add<Text>("YourScoreText");
        score.HighScoreText = Add<Text>("HighScoreText");
        score.TimeText = Add<Text>("TimeDurationText");

        GameObject[] wayPoints = new GameObject[10];
        for (int i = 0; i < wayPoints.Length; i++)
        {
            // 0.628 is about a tenth of a turn in radians, so the ten points go once round the
            // origin: WayPoint1 is at (20, 0, 0) and WayPoint6 is near (-20, 0, 0).
            wayPoints[i] = Make("WayPoint" + (i + 1), 20 * (float)Math.Cos(i * 0.628), 20 * (float)Math.Sin(i * 0.628));
            wayPoints[i].AddComponent<DrawGizmoz>();
        }
        // The spawn points lie 33.5 to 35 units from the origin, so a lion starts outside the
        // waypoint ring of radius 20.
        spawner.SpawnPoints = new GameObject[] { Make("SpawnPoint1", -15, 30), Make("SpawnPoint2", 0, 35), Make("SpawnPoint3", 15, 30) };
        foreach (GameObject point in spawner.SpawnPoints) point.AddComponent<SpawnGizmoz>();

        GameObject lion = Make("Lion");
        // Because it is switched off before any frame, the template never gets Start or Update,
        // and Program's lion listing skips it. WaveSpawner's copies also start off and are
        // switched on after they are placed.
        lion.SetActive(false);
        lion.AddComponent<NavMeshAgent>();
        lion.AddComponent<Animation>();
        lion.AddComponent<Rigidbody>();
        lion.AddComponent<AudioSource>();
        // dynamic binds the four field assignments below by name at run time, so the same lines
        // serve either lion class.
        dynamic ai = levelTwo ? (Component)lion.AddComponent<LionAI1>() : lion.AddComponent<LionAI>();
        ai.WayPoints = wayPoints;
        ai.Roar = Clip("Roar");
        ai.DeathSound = Clip("DeathSound");
        ai.GameOverSound = Clip("GameOverSound");
        spawner.Lion = lion;
        Add<GoogleAnalytics>("GoogleAnalytics");
    }
}
