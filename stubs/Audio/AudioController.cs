// Stand-in for the sound toolkit's AudioController: there is no sound device, so Play only records
// the id (AudioController.Played) and returns an AudioObject that lasts for the clip's length.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    /// <summary>
    /// Every clip length here (seconds): the ids have no sound data to measure.
    /// </summary>
    public const float ClipLength = 0.5f;

    /// <summary>
    /// The ids played, in order, since the list was last cleared (nothing clears it but the
    /// reader).
    /// </summary>
    public static readonly List<string> Played = new List<string>();

    static AudioController holder;

    /// <summary>
    /// Records the id and returns the playing AudioObject: a child of the hidden "AudioController"
    /// object (made on first use, kept across scene loads) that removes itself after clipLength.
    /// </summary>
    public static AudioObject Play(string audioID)
    {
        Played.Add(audioID);

        if (holder == null)
        {
            GameObject go = new GameObject("AudioController");
            Object.DontDestroyOnLoad(go);
            holder = go.AddComponent<AudioController>();
        }

        GameObject obj = new GameObject(audioID);
        obj.transform.parent = holder.transform;
        AudioObject audio = obj.AddComponent<AudioObject>();
        audio.clipLength = ClipLength;
        return audio;
    }
}
