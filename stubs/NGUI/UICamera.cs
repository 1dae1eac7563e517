// Stand-in for the UI toolkit's UICamera: marks the Camera that sees the UI. Clicks on UI objects
// are sent by the host as the OnClick message, so this does no input work of its own.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    Camera cachecamera;

    /// <summary>
    /// The Camera on this object.
    /// </summary>
    public Camera cachedCamera
    {
        get
        {
            if (cachecamera == null) cachecamera = GetComponent<Camera>();
            return cachecamera;
        }
    }

    /// <summary>
    /// The camera of the (first) active UICamera; null when there is none.
    /// </summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera uicamera = Object.FindObjectOfType<UICamera>();
            return uicamera != null ? uicamera.cachedCamera : null;
        }
    }
}
