// The scene builders and the start settings. In the engine these were the scene files; here each scene is
// one short list of the components that the scene held (design.md, "The start").
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using StandIn;

public static class Boot
{
    /// <summary>The time server's host that TimeCompare names, pointed at this machine.</summary>
    public const string TimeHost = "www.hko.gov.hk";
    public const int TimePort = 5123;

    /// <summary>The first scene: Startup and the components that its code reaches through their static me.</summary>
    public static readonly Type[] FirstScene =
    {
        typeof(Startup), typeof(Datapool), typeof(Language), typeof(PlayerDataInfo), typeof(TimeCompare), typeof(ConversationController),
        typeof(ConversationMask), typeof(UPLTV), typeof(CameraCtrl), typeof(TimerManager),
        typeof(SoundManager), typeof(ZuoBiQi),
        // Pages and tools that no code creates or opens (their buttons were wired in the scene).
        typeof(UI_GunHave), typeof(UI_GunDontHave), typeof(UI_GunNew), typeof(UI_Coin2New), typeof(UI_Coin3New),
        typeof(UI_ClearUp), typeof(UI_Gift), typeof(UI_Exchange), typeof(UI_BtnGroup), typeof(UI_UpdatePanel),
        typeof(MapUI), typeof(FPS),
    };

    /// <summary>The "game" scene.</summary>
    public static readonly Type[] GameScene =
    {
        typeof(LevelManager), typeof(MainPageBuildingClick), typeof(MainPageScroll),
    };

    /// <summary>EasyExcel's example scene: loads the sheets and lists them (OnGUI).</summary>
    public static readonly Type[] ExampleScene = { typeof(ExampleCustomDataLoader) };

    /// <summary>The test scene: steps the object pool and drops effect/bomb at each click.</summary>
    public static readonly Type[] TestScene = { typeof(Test) };


    /// <summary>Resets the engine with saves in that folder, registers the scenes and loads the first one ("start",
    /// or the one named).</summary>
    public static void Start(string saves, bool runTimeServer, string firstScene = "start")
    {
        Directory(saves);
        Engine.Reset(saves);
        Read("inactive-placeholders.txt", Engine.InactivePlaceholders);
        Read("no-placeholders.txt", Engine.NoPlaceholders);
        WWW.HostOverrides[TimeHost] = "127.0.0.1:" + TimePort;
        try { if (runTimeServer && !TimeServer.IsRunning) TimeServer.Start(TimePort); }
        catch (System.Net.Sockets.SocketException e) { Engine.Log("time server: port " + TimePort + " in use (" + e.Message + "), another one answers there"); }
        Engine.RegisterScene("start", () => Build("Startup", FirstScene));
        Engine.RegisterScene("game", () => Build("Game", GameScene));
        Engine.RegisterScene("example", () => Build("Example", ExampleScene));
        Engine.RegisterScene("test", () => Build("Test", TestScene));
        typeof(Startup).ToString();
        SceneManager.LoadScene(firstScene);
        Engine.Step();
    }

    /// <summary>The program's end: PlayerPrefs are written, as the engine does when the application quits.</summary>
    public static void Stop()
    {
        PlayerPrefs.Save();
        TimeServer.Stop();
    }

    /// <summary>A list of field names, one a line, beside the program.</summary>
    static void Read(string file, HashSet<string> into)
    {
        foreach (var line in System.IO.File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, file)))
            if (!line.StartsWith("#")) into.Add(line);
    }

    static void Directory(string path)
    {
        System.IO.Directory.CreateDirectory(path);
    }

    /// <summary>One root holding each component on a child of its own; woken together once all are in place.</summary>
    static void Build(string rootName, Type[] types)
    {
        // The root too may be described (inactive: "active": false), for its own field values.
        var rootDescribed = Resources.LoadAll<GameObject>("scene/" + types[0].Name);
        var root = rootDescribed.Length > 0 ? UnityEngine.Object.Instantiate(rootDescribed[0]) : new GameObject();
        root.name = rootName;
        root.SetActive(false);
        var first = true;
        foreach (var type in types)
        {
            if (first) { if (root.GetComponent(type) == null) root.AddComponent(type); first = false; continue; }
            // A scene object whose children the code looks up is described in Resources/scene/<Type>.
            var described = Resources.LoadAll<GameObject>("scene/" + type.Name);
            if (described.Length > 0) { UnityEngine.Object.Instantiate(described[0], root.transform).name = type.Name; continue; }
            var go = new GameObject(type.Name);
            go.transform.SetParent(root.transform, false);
            go.AddComponent(type);
        }
        root.SetActive(true);
    }
}
