// Stand-in for the sound toolkit's AudioObject: one playing sound (silent here), gone after
// clipLength seconds.
using UnityEngine;

public class AudioObject : MonoBehaviour
{
    /// <summary>
    /// 再生時間 (秒).
    /// </summary>
    public float clipLength { get; internal set; }

    float playtime = 0f;

    void Update()
    {
        playtime += Time.deltaTime;
        if (playtime >= clipLength) Object.Destroy(gameObject);
    }
}
