using System;
using System.IO;
using System.Reflection;
using StandIn;

/// <summary>
/// Boots the game as the start program does (run/Boot), with a fresh save folder, and drives it with the
/// start program's typed commands. A job's test derives from this.
/// </summary>
public abstract class GameBoot : IDisposable
{
    protected readonly string Saves = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
    protected readonly Commands Commands = new Commands();

    /// <summary>
    /// What a new start of the program gives: the engine reset on that save folder, and the game's
    /// static singletons (Singleton&lt;T&gt;) made anew, as the tests share one process.
    /// </summary>
    public static void NewProcess(string saves)
    {
        Engine.Reset(saves);
        foreach (var type in typeof(Startup).Assembly.GetTypes())
            for (var t = type.BaseType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Singleton<>) && t.GetGenericArguments()[0] == type)
                    t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(type, true));
    }

    /// <summary>Starts the game on the save folder and runs the first two seconds (the "game" scene loads).</summary>
    protected void Start()
    {
        NewProcess(Saves);
        Boot.Start(Saves, true);
        Engine.Run(2);
    }

    /// <summary>Starts the game and enters it as a player does (Startup.EnterGame), past the first-start setup.</summary>
    protected void StartAndEnter()
    {
        Start();
        Do("click Startup.EnterGame", "wait 5");
    }

    /// <summary>A save past the first start (its welcome story seen), entered again.</summary>
    protected void EnterPastFirstStart()
    {
        StartAndEnter();
        Pref3.SetBool("PlayStoryStart", true);
        Pref3.Flush();
        StartAndEnter();
    }

    /// <summary>Runs typed commands, as the start program reads them.</summary>
    protected void Do(params string[] lines)
    {
        foreach (var line in lines) Commands.Execute(line);
    }

    protected object Get(string path) => Commands.Get(path);

    public void Dispose()
    {
        Engine.Reset(Saves);
        try { Directory.Delete(Saves, true); } catch (IOException) { }
    }
}
