// Stand-in for the UI toolkit's UI2DSprite: a widget showing a Sprite (held, not drawn).
using UnityEngine;

public class UI2DSprite : UIBasicSprite
{
    [SerializeField]
    Sprite _sprite = null;

    public Sprite sprite2D { get { return _sprite; } set { _sprite = value; } }
}
