using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// オブジェクトプール（タップエフェクト用）
///
/// Clones are made under the pool's object, so they belong to its scene. A clone is reused once it
/// has been deactivated (by the effect itself when it ends); an active one is never handed out
/// twice.
/// </summary>
public class ObjectPool : Singleton<ObjectPool>
{
    /// <summary>
    /// プレハブごとのクローン
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>
    /// Drops the clones of the running scene's pool that no longer exist.
    /// </summary>
    public static void PoolCheck()
    {
        foreach (var clones in Instance.pools.Values)
        {
            clones.RemoveAll(clone => clone == null);
        }
    }

    /// <summary>
    /// 非アクティブなクローンを再利用して返す（無ければ生成）
    /// The returned object is active.
    /// </summary>
    public static GameObject GetGameObject(GameObject prefab)
    {
        List<GameObject> clones;
        if (!Instance.pools.TryGetValue(prefab, out clones))
        {
            clones = new List<GameObject>();
            Instance.pools.Add(prefab, clones);
        }

        foreach (var clone in clones)
        {
            if (clone != null && !clone.activeSelf)
            {
                clone.SetActive(true);
                return clone;
            }
        }

        GameObject obj = Object.Instantiate(prefab, Instance.transform);
        obj.SetActive(true);
        clones.Add(obj);
        return obj;
    }
}
