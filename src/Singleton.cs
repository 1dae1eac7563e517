using UnityEngine;

/// <summary>
/// シングルトンの基底クラス
///
/// Instance is the live T of the loaded scenes. It is looked up with FindObjectOfType when nothing
/// is cached yet or the cached object has been destroyed (a scene change), and is null when no T
/// exists, so callers can null-check it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // A destroyed object compares equal to null, so a stale one is looked up again.
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
