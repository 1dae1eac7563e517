// Stand-in for the UI toolkit's UIRect: the base of every widget and panel (cached transform and
// game object, alpha).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    Transform cachetransform;
    GameObject cachegameobject;

    public Transform cachedTransform
    {
        get
        {
            if (cachetransform == null) cachetransform = transform;
            return cachetransform;
        }
    }

    public GameObject cachedGameObject
    {
        get
        {
            if (cachegameobject == null) cachegameobject = gameObject;
            return cachegameobject;
        }
    }

    /// <summary>
    /// 透明度 (0..1). TweenAlpha writes it.
    /// </summary>
    public abstract float alpha { get; set; }

    /// <summary>
    /// Rect anchors (to other widgets) are not kept here, so there is nothing to update.
    /// </summary>
    public void UpdateAnchors()
    {
    }
}
