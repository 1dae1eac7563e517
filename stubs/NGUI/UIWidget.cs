// Stand-in for the UI toolkit's UIWidget: a rectangle of width x height (pixels = local units)
// around its centre, with a color whose a is the widget's alpha. Nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        Top,
        Center,
    }

    [SerializeField]
    protected Color _color = Color.white;
    [SerializeField]
    protected int _width = 100;
    [SerializeField]
    protected int _height = 100;

    public Color color { get { return _color; } set { _color = value; } }

    public override float alpha { get { return _color.a; } set { _color.a = value; } }

    public int height { get { return _height; } }

    /// <summary>
    /// Snaps the size to the pixel size of what is shown; a plain widget shows nothing, so it keeps
    /// its size.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
    }

    /// <summary>
    /// Fits the BoxCollider2D on this object (if any) to the widget's rectangle.
    /// </summary>
    public void ResizeCollider()
    {
        BoxCollider2D box = GetComponent<BoxCollider2D>();
        if (box == null) return;
        box.size = new Vector2(_width, _height);
    }
}
