// Stand-in for the Unity engine (plain: lets the code run, renders nothing): Animator / Animation with clip data set by the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An animation event of a clip: at time (s) the method is sent to the object.</summary>
    public sealed class AnimationEventData
    {
        public readonly float time;
        public readonly string method;

        public AnimationEventData(float time, string method)
        {
            this.time = time;
            this.method = method;
        }
    }

    internal interface IClipOwner
    {
        ClipPlayer Player { get; }
    }

    /// <summary>Plays one clip at a time: its events fire as frames pass; it stops at its end.</summary>
    internal sealed class ClipPlayer
    {
        sealed class Clip
        {
            internal float length;
            internal AnimationEventData[] events;
        }

        readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        Clip playing;
        float t;
        int next;
        int generation;
        internal string current;

        internal void SetClip(string name, float length, AnimationEventData[] events)
        {
            AnimationEventData[] sorted = (AnimationEventData[])(events ?? new AnimationEventData[0]).Clone();
            Array.Sort(sorted, (a, b) => a.time.CompareTo(b.time));
            clips[name] = new Clip { length = length, events = sorted };
        }

        /// <summary>Same clips, not playing (for a copied object).</summary>
        internal ClipPlayer CopyClips()
        {
            ClipPlayer copy = new ClipPlayer();
            foreach (var kv in clips) copy.clips[kv.Key] = kv.Value;
            return copy;
        }

        internal bool Play(string name)
        {
            current = name;
            generation++;
            t = 0f;
            next = 0;
            playing = clips.TryGetValue(name, out Clip clip) ? clip : null;
            return playing != null;
        }

        internal void Tick(GameObject go)
        {
            if (playing == null) return;
            Clip clip = playing;
            int gen = generation;
            t += EngineHost.DeltaTime;
            while (next < clip.events.Length && clip.events[next].time <= t + 1e-4f)
            {
                AnimationEventData e = clip.events[next++];
                Engine.SendMessage(go, e.method, null, false, SendMessageOptions.RequireReceiver);
                if (gen != generation) return;
            }
            if (t >= clip.length - 1e-4f) playing = null;
        }
    }

    public class Animator : Behaviour, IClipOwner
    {
        readonly ClipPlayer player = new ClipPlayer();

        ClipPlayer IClipOwner.Player
        {
            get { return player; }
        }

        /// <summary>The state last played.</summary>
        public string CurrentState
        {
            get { return player.current; }
        }

        /// <summary>Clip data (host): the state's length and events.</summary>
        public void SetClip(string state, float length, params AnimationEventData[] events)
        {
            player.SetClip(state, length, events);
        }

        public void Play(string stateName)
        {
            player.Play(stateName);
        }
    }

    public sealed class Animation : Behaviour, IClipOwner
    {
        readonly ClipPlayer player = new ClipPlayer();

        ClipPlayer IClipOwner.Player
        {
            get { return player; }
        }

        /// <summary>Clip data (host): the clip's length and events.</summary>
        public void SetClip(string clip, float length, params AnimationEventData[] events)
        {
            player.SetClip(clip, length, events);
        }

        /// <summary>False when the clip is unknown.</summary>
        public bool Play(string animation)
        {
            return player.Play(animation);
        }
    }
}
