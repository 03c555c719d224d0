// Plays a scene of the example through its device, with the trace captured. Tests run one at a
// time (the engine and the game keep static state) and share one data folder, emptied first.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
    public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    readonly StringWriter trace = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly Device Device;

    public Play(int scene, bool keepSaves = false)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataFolder);
        Directory.CreateDirectory(DataFolder);
        if (!keepSaves) foreach (var f in Directory.GetFiles(DataFolder)) File.Delete(f);
        Console.SetOut(trace);
        Engine.Reset();
        GameStatistics.DestroyInstance();
        FB.Reset();
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Engine.LoadScene(scene);
        Device = new Device(trace);
        Device.Frames(1);
    }

    public GameStatistics Stats => GameStatistics.GetInstance("test");
    public string Trace => trace.ToString();
    public bool Shows(string name) => Engine.Visible<GUITexture>().Any(g => g.name == name) || Engine.Visible<GUIText>().Any(g => g.name == name);
    public T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public Play Do(params string[] lines)
    {
        foreach (var line in lines) Device.Do(line);
        return this;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
    }
}
