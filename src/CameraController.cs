using UnityEngine;

/// <summary>
/// カメラを管理するクラス
/// 
/// The background camera (BgCamera) and the close-up camera (UpCamera) sit under this object.
/// </summary>
public class CameraController : MonoBehaviour
{
    public BgCamera GetBgCamera { get; private set; }

    public UpCamera GetUpCamera { get; private set; }

    public void Init()
    {
        GetBgCamera = gameObject.GetComponentInChildren<BgCamera>(true);
        GetUpCamera = gameObject.GetComponentInChildren<UpCamera>(true);
    }

    /// <summary>
    /// メニューの開閉: 開いている間は上画面のカメラを切る (close-ups are neither drawn over the
    /// menu nor tapped)
    /// </summary>
    public void MenuActive(bool ismenu)
    {
        GetUpCamera.IsActive = !ismenu;
    }
}
