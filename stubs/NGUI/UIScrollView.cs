// Stand-in for the UI toolkit's UIScrollView: a view over its content through the UIPanel on its
// object. Nothing is dragged here, so the content never leaves its start position.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// Which point of the content ResetPosition lines up with the same point of the view.
    /// </summary>
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.Top;

    UIPanel cachepanel;

    public UIPanel panel
    {
        get
        {
            if (cachepanel == null) cachepanel = GetComponent<UIPanel>();
            return cachepanel;
        }
    }

    /// <summary>
    /// Brings the content back to its start; as nothing scrolls here, it is already there.
    /// </summary>
    public void ResetPosition()
    {
    }
}
