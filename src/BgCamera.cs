using UnityEngine;

/// <summary>
/// 背景のカメラ (on the object with the background Camera)
/// </summary>
public class BgCamera : MonoBehaviour
{
    private Camera bgcamera;

    private Camera GetCamera
    {
        get
        {
            if (bgcamera == null)
                bgcamera = GetComponent<Camera>();
            return bgcamera;
        }
    }

    /// <summary>
    /// 画像エフェクトの切り替え: this build has no image effects, so there is nothing to switch.
    /// </summary>
    public void ImageEffectSwitch()
    {
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        return GetCamera.ScreenToWorldPoint(position);
    }
}
