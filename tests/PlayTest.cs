using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one global world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts scenes through the example host, with saved progress in a fresh folder of its own, and
/// keeps what the host printed.
/// </summary>
public abstract class PlayTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
    readonly StringWriter seen = new StringWriter();

    protected PlayTest()
    {
        Directory.CreateDirectory(prefs);
        Environment.SetEnvironmentVariable("GAME_PREFS_DIR", prefs);
        Host.Out = seen;
    }

    protected string Seen => seen.ToString();

    protected void Start(string scene) => Host.Start(scene);

    /// <summary>Taps each object in turn; every one must be there to tap.</summary>
    protected void Tap(params string[] names)
    {
        foreach (string name in names)
            Assert.True(Host.Tap(name), name + " could not be tapped\n" + Seen);
    }

    /// <summary>Taps without waiting for the scene to settle, to see what shows for a moment.</summary>
    protected static void TapUnsettled(string name) => Assert.True(Host.Tap(name, false), name);

    /// <summary>"1*9 2" is key 1 nine times, then key 2.</summary>
    protected static string[] Keys(string keys) => keys.Split(' ')
        .SelectMany(k => k.Contains('*') ? Enumerable.Repeat(k.Split('*')[0], int.Parse(k.Split('*')[1])) : new[] { k }).ToArray();

    protected static int Pref(string key) => PlayerPrefs.GetInt(key, 0);

    public void Dispose()
    {
        Host.Out = Console.Out;
        Host.AutoSend = true;
        Directory.Delete(prefs, true);
    }
}
