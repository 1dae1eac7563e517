// Stand-in for the UI toolkit's UIBasicSprite: the common base of the sprite widgets.
public abstract class UIBasicSprite : UIWidget
{
}
