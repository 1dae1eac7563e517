// Stand-in for the UI toolkit's NGUITools helpers.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Makes a copy of prefab as a child of parent, at the parent's origin (no rotation, scale 1),
    /// on the parent's layer. The copy keeps the engine's "(Clone)" name.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
}
