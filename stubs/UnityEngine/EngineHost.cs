// Stand-in for the Unity engine (plain: lets the code run, renders nothing): the host's entry points
// (what the player's device and the editor would do): scenes, frames, screen, touches, records.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stand-in engine: registers scene builders, steps frames of a fixed length,
    /// queues touches, and keeps what the game logged or opened.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>Length of one stepped frame (s).</summary>
        public const float DeltaTime = 1f / 60f;

        /// <summary>Every Debug.Log / LogWarning / LogError line (and caught exceptions).</summary>
        public static List<string> Log { get; } = new List<string>();

        /// <summary>The addresses given to Application.OpenURL.</summary>
        public static List<string> OpenedURLs { get; } = new List<string>();

        /// <summary>
        /// Destroys every object and scene; clears time, touches, coroutines, the log and recorded
        /// URLs; screen back to 1080 x 1920; PlayerPrefs read again from GAME_PREFS_DIR. Scene
        /// builders and layer names stay.
        /// </summary>
        public static void Reset()
        {
            Engine.Reset();
            Log.Clear();
            OpenedURLs.Clear();
            PlayerPrefs.Load();
        }

        /// <summary>The builder runs when the scene loads; objects it creates belong to the scene.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!Engine.builders.ContainsKey(name)) Engine.buildorder.Add(name);
            Engine.builders[name] = build;
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Engine.StepFrame();
        }

        /// <summary>Steps until done() holds or maxFrames have passed; returns done().</summary>
        public static bool StepUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !done(); i++) Engine.StepFrame();
            return done();
        }

        /// <summary>The touch is in Input.touches for the next stepped frame only.</summary>
        public static void QueueTouch(Vector2 screenPos, TouchPhase phase)
        {
            Engine.queuedtouches.Add(new Touch { position = screenPos, phase = phase });
        }

        public static void SetLayerName(int layer, string name)
        {
            Engine.layernames[layer] = name;
        }

        /// <summary>Random.Range gives the same numbers after the same seed.</summary>
        public static void Seed(int seed)
        {
            Random.rng = new System.Random(seed);
        }

        /// <summary>Sends OnApplicationPause(paused) to the scripts of the active objects.</summary>
        public static void Pause(bool paused)
        {
            foreach (Component c in Engine.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && mb.gameObject.activeInHierarchy) Engine.Send(mb, "OnApplicationPause", paused, true);
            }
        }
    }
}
