// Stand-in for the UI toolkit's UIPanel: the area its widgets are seen through (a clip size set by
// the scene) and an alpha.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField]
    float _alpha = 1f;
    /// <summary>
    /// Size of the clipped area in pixels.
    /// </summary>
    [SerializeField]
    Vector2 _clipsize = Vector2.zero;

    public override float alpha { get { return _alpha; } set { _alpha = value; } }

    public Vector2 GetViewSize()
    {
        return _clipsize;
    }
}
