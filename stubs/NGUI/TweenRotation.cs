// Stand-in for the UI toolkit's TweenRotation: tweens the object's localRotation between the euler
// angles `from` and `to` (each angle moves on its own, so 0 to 360 makes a full turn).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(
            Mathf.Lerp(from.x, to.x, factor),
            Mathf.Lerp(from.y, to.y, factor),
            Mathf.Lerp(from.z, to.z, factor));
    }
}
