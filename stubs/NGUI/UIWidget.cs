// Stand-in for the UI toolkit's UIWidget: a rectangle of width x height (pixels = local units)
// around its pivot, with a color whose a is the widget's alpha. Nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField]
    protected Color _color = Color.white;
    [SerializeField]
    protected Pivot _pivot = Pivot.Center;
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

        // Offset of the rectangle's centre from the pivot: e.g. a Top pivot puts the centre half
        // a height below the object's position.
        float x = 0f;
        float y = 0f;
        if (_pivot == Pivot.TopLeft || _pivot == Pivot.Left || _pivot == Pivot.BottomLeft) x = _width * 0.5f;
        if (_pivot == Pivot.TopRight || _pivot == Pivot.Right || _pivot == Pivot.BottomRight) x = -_width * 0.5f;
        if (_pivot == Pivot.TopLeft || _pivot == Pivot.Top || _pivot == Pivot.TopRight) y = -_height * 0.5f;
        if (_pivot == Pivot.BottomLeft || _pivot == Pivot.Bottom || _pivot == Pivot.BottomRight) y = _height * 0.5f;

        box.size = new Vector2(_width, _height);
        box.offset = new Vector2(x, y);
    }
}
