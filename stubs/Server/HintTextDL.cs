// Stand-in for the game's hint-text download: the real one fetches a stage's hint texts from the
// game's web server. There is no server here: the texts are the ones a scene or test put in with
// SetData, and any other key gives an empty text.
using System.Collections.Generic;
using UnityEngine;

public class HintTextDL : MonoBehaviour
{
    Dictionary<string, string> datas = new Dictionary<string, string>();

    /// <summary>
    /// The stage and the text paths the texts would come from: nothing is fetched.
    /// </summary>
    public void Init(int _stageid, string[] _paths)
    {
    }

    /// <summary>
    /// The hint text for key; empty when none was put in.
    /// </summary>
    public string GetData(string key)
    {
        string text;
        if (key != null && datas.TryGetValue(key, out text)) return text;
        return string.Empty;
    }

    /// <summary>
    /// Puts in the text GetData returns for key (what the download would have brought).
    /// </summary>
    public void SetData(string key, string text)
    {
        datas[key] = text;
    }
}
