// The start: dotnet run --project example -- <Scene> [tap ...]
// Loads the scene, lets it settle, then plays each tap the player's way and prints what is seen.
// A tap is an object name (or "parent/name"), "item:TAG" for the item box slot holding that item,
// "drag:A>B>C" to press on A, drag over B and let go on C (an entry "dx,dy" is the point that far,
// in world units, from the press on A), "hold:NAME:FRAMES" to press and hold, "pause" to send the
// app to the background and back.
using System;
using System.Linq;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: <Scene> [tap ...]   scenes: " + string.Join(" ", Scenes.Names));
            return 1;
        }
        Host.Start(args[0]);
        foreach (string tap in args.Skip(1))
            Play(tap);
        return 0;
    }

    public static void Play(string tap)
    {
        Console.WriteLine("> " + tap);
        if (tap.StartsWith("drag:"))
            Host.Drag(tap.Substring(5).Split('>'));
        else if (tap == "pause")
            Host.Pause();
        else if (tap.StartsWith("hold:"))
            Host.Hold(tap.Split(':')[1], int.Parse(tap.Split(':')[2]));
        else
            Host.Tap(tap);
    }
}
