// Stand-in for the UI toolkit's UIAnchor: keeps its object at the point the scene placed it (its
// side point), moved by pixelOffset (pixels = local units). It applies in Update, every frame, or
// once and then disables itself when runOnlyOnce is set; enabling it again applies it again.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset = Vector2.zero;
    public bool runOnlyOnce = true;

    bool hasbase;
    Vector3 basepos;

    void Update()
    {
        if (!hasbase)
        {
            hasbase = true;
            basepos = transform.localPosition;
        }
        Vector3 pos = basepos;
        pos.x += pixelOffset.x;
        pos.y += pixelOffset.y;
        transform.localPosition = pos;

        if (runOnlyOnce) enabled = false;
    }
}
