using UnityEngine;

/// <summary>
/// 上画面のカメラ (on the object "UpCamera" with the close-up Camera)
/// </summary>
public class UpCamera : MonoBehaviour
{
    public enum CameraType
    {
        Camera3D,
        Camera2D,
    }

    /// <summary>
    /// 上画面の当たり判定: Camera3D は Physics の Ray, それ以外は 2D の重なり判定
    /// </summary>
    public CameraType cameratype = CameraType.Camera2D;

    private Camera upcamera;

    private Camera GetCamera
    {
        get
        {
            if (upcamera == null)
                upcamera = GetComponent<Camera>();
            return upcamera;
        }
    }

    /// <summary>
    /// false の間は上画面のタップを受け付けない
    /// </summary>
    public bool IsActive
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        return GetCamera.ScreenToWorldPoint(position);
    }

    public Ray ScreenPointToRay(Vector3 position)
    {
        return GetCamera.ScreenPointToRay(position);
    }
}
