// Stand-in for the UI toolkit's TweenAlpha: tweens the alpha of the widget / panel on its object,
// or else the color alpha of its SpriteRenderer, from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect rect;
    SpriteRenderer spriterenderer;
    bool cached;

    protected override void OnUpdate(float factor)
    {
        if (!cached)
        {
            cached = true;
            rect = GetComponent<UIRect>();
            if (rect == null) spriterenderer = GetComponent<SpriteRenderer>();
        }

        float value = Mathf.Lerp(from, to, factor);
        if (rect != null)
        {
            rect.alpha = value;
        }
        else if (spriterenderer != null)
        {
            Color color = spriterenderer.color;
            color.a = value;
            spriterenderer.color = color;
        }
    }
}
