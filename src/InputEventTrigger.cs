/*
 * Routes touches to objects that carry an EscapeSystem.IObjEvent. After Init caches the
 * background, front and UI cameras, each InputUpdate drops the frame if the first touch sits on a
 * UI-layer collider. Otherwise every touch is tested through the background camera and, when
 * allowed, the front camera, and the touch phase on the hit object becomes ButtonDown, ButtonMove
 * or ButtonUp. One-frame latches let through one down and one up per frame, and pre_dragevent
 * tracks the dragged object so it receives ButtonMoved when the drag leaves it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// タッチイベント
/// </summary>
public class InputEventTrigger : MonoBehaviour
{
    /// <summary>
    /// Background hits count only when 1 &lt;&lt; the hit object's layer equals this mask's value
    /// exactly, so only a single-layer mask can match.
    /// </summary>
    [SerializeField]
    private LayerMask bgobjlayers;

    [SerializeField]
    private LayerMask upobjlayers;

    [SerializeField]
    private TapEffectActive tapeffectactive = TapEffectActive.OFF;

    [SerializeField]
    private TapEffectTiming tapeffecttiming;

    [SerializeField]
    private GameObject tapprefab;

    public enum TapEffectActive
    {
        OFF,
        ON,
    }

    public enum TapEffectTiming
    {
        Down,
        Release,
    }

    /// <summary>
    /// Static, so shared by every instance; with several touches it ends each frame holding the
    /// last one processed.
    /// </summary>
    public static Vector3 BgTapPoint { get; private set; }

    public static Vector3 UpTapPoint { get; private set; }

    public static Vector3 UITapPoint { get; private set; }

    private BaseGameManager manager;

    /// <summary>
    /// The IObjEvent that last got ButtonMove; it receives ButtonMoved when the drag reaches
    /// another event object, or when a touch hits nothing or a non-matching layer.
    /// </summary>
    private EscapeSystem.IObjEvent pre_dragevent;

    private BgCamera bgcamera;
    private UpCamera upcamera;
    private Camera ui_camera;

    /// <summary>
    /// One-frame latches: set when an IObjEvent receives a down or up event, and cleared by a
    /// coroutine on the next frame.
    /// </summary>
    private bool istapdown;
    private bool istapup;

    private bool isdrag;

    public void Init(BaseGameManager _manager)
    {
        this.manager = _manager;

        this.istapdown = false;
        this.istapup = false;

        this.bgcamera = manager.GetCameraCon.GetBgCamera;
        this.upcamera = manager.GetCameraCon.GetUpCamera;
        this.ui_camera = manager.GetUIManager.GetUICamera.cachedCamera;

        if (this.tapeffectactive == TapEffectActive.ON)
        {
            if (this.gameObject.GetComponent<ObjectPool>() == null)
            {
                this.gameObject.AddComponent<ObjectPool>();
            }
            ObjectPool.PoolCheck();
        }
    }

    /// <summary>
    /// The class has no Update of its own, so an owner must call this every frame, after Init has
    /// cached the cameras.
    /// </summary>
    public void InputUpdate()
    {
        UpdateButton();
    }

    /// <summary>
    /// タップ時のエフェクト表示
    /// </summary>
    /// <param name="timing">TapEffecttiming.クリックタイミング</param>
    /// <param name="tappoint">Vector3.座標</param>
    public void TapEffect(TapEffectTiming timing, Vector3 tappoint)
    {
        // Example: with timing set to Release, ButtonDown's call passes Down and spawns nothing,
        // while ButtonUp's call spawns the prefab at the hit transform's position.
        if (this.tapeffectactive == TapEffectActive.ON && this.tapeffecttiming == timing && this.tapprefab != null)
        {
            Transform clone = ObjectPool.GetGameObject(this.tapprefab).transform;
            clone.position = tappoint;
        }
    }

    /// <summary>
    /// UIビュー上のタッチか
    /// </summary>
    public bool IsUIObject()
    {
        int length = Input.touches.Length;

        if (length == 0) return false;

        // The loop breaks on its first pass, so only touch 0 is tested; on frames with no touches
        // UITapPoint keeps its old value.
        for (int i = 0; i < length; ++i)
        {
            Touch touch = Input.GetTouch(i);
            UITapPoint = ui_camera.ScreenToWorldPoint(touch.position);
            break;
        }

        Collider2D coll = Physics2D.OverlapPoint(UITapPoint);
        if (coll != null)
        {
            // OverlapPoint returns a single collider, and the touch counts as UI only if that
            // collider's layer is named "UI".
            return LayerMask.LayerToName(coll.gameObject.layer) == "UI";
        }
        return false;
    }

    private void UpdateButton()
    {
        // A UI touch suppresses background and front handling for every touch in this frame.
        if (IsUIObject()) return;

        DeviceTapBg();
        DeviceTapUp();
    }

    /// <summary>
    /// タップ（背景）
    /// </summary>
    private void DeviceTapBg()
    {
        // Background touches are ignored entirely while the manager's GetBgObj reports IsColl.
        if (this.manager.GetBgObj.IsColl)
        {
            return;
        }

        int length = Input.touches.Length;

        if (Input.touches.Length == 0)
        {

        }
        else
        {
            //マルチタッチ
            for (int i = 0; i < length; ++i)
            {
                Touch touch = Input.GetTouch(i);
                //bg
                BgTapPoint = this.bgcamera.ScreenToWorldPoint(touch.position);
                DeviceTap2D(BgTapPoint, touch, this.bgobjlayers);
            }
        }
    }

    /// <summary>
    /// タップ（前面）
    /// </summary>
    private void DeviceTapUp()
    {
        if (!this.upcamera.IsActive)
        {
            return;
        }

        if (this.manager.GetUpScreen.IsColl)
        {
            return;
        }

        int length = Input.touches.Length;

        if (Input.touches.Length == 0)
        {

        }
        else
        {
            //マルチタッチ
            for (int i = 0; i < length; ++i)
            {
                Touch touch = Input.GetTouch(i);
                UpTapPoint = this.upcamera.ScreenToWorldPoint(touch.position);
                if (this.upcamera.cameratype == UpCamera.CameraType.Camera3D)
                {
                    DeviceTap3D(touch);
                }
                else
                {
                    DeviceTap2D(UpTapPoint, touch, this.upobjlayers);
                }
            }
        }
    }

    //エディタ操作
    private void MouseTap2D(Vector2 point, LayerMask hitedlayer)
    {
        // Mouse counterpart of DeviceTap2D: the press frame gives ButtonDown because
        // GetMouseButtonDown is tested before GetMouseButton, which is also true on that frame.
        Collider2D collider = Physics2D.OverlapPoint(point);

        if (collider != null)
        {
            // The overlap only gates the check; the object acted on comes from this ray cast
            // straight down from the point, which can be a different collider.
            RaycastHit2D hit2d = Physics2D.Raycast(point, -Vector2.up, Mathf.Infinity);
            GameObject hitedObj = hit2d.collider.gameObject;
            // Example: an object on layer 8 gives 256, which matches only a mask whose value is
            // exactly 256.
            int hitedobjlayer = 1 << hitedObj.layer;
            if (hitedobjlayer == hitedlayer.value)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    ButtonDown(hit2d.transform);
                }
                else if (Input.GetMouseButton(0))
                {
                    ButtonMove(hit2d.transform);
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    ButtonUp(hit2d.transform);
                }
            }
            else
            {
                ButtonMoved();
            }
        }
        else
        {
            ButtonMoved();
        }
    }

    private void MouseTap3D(Vector3 point)
    {
        Ray ray = upcamera.ScreenPointToRay(point);

        RaycastHit hit;
        bool coll = Physics.Raycast(ray, out hit, Mathf.Infinity);

        if (coll)
        {
            GameObject hitedObj = hit.transform.gameObject;
            int hitedobjlayer = 1 << hitedObj.layer;
            if (hitedobjlayer == this.upobjlayers.value)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    ButtonDown(hit.transform);
                }
                else if (Input.GetMouseButton(0))
                {
                    ButtonMove(hit.transform);
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    ButtonUp(hit.transform);
                }
            }
            else
            {
                ButtonMoved();
            }
        }
        else
        {
            ButtonMoved();
        }
    }

    //モバイル操作
    private void DeviceTap2D(Vector3 point, Touch touch, LayerMask hitedlayer)
    {
        Collider2D collider = Physics2D.OverlapPoint(point);

        if (collider != null)
        {
            RaycastHit2D hit2d = Physics2D.Raycast(point, -Vector2.up, Mathf.Infinity);
            GameObject hitedObj = hit2d.collider.gameObject;
            int hitedobjlayer = 1 << hitedObj.layer;

            if (hitedobjlayer == hitedlayer.value)
            {
                // Stationary and Canceled phases match no branch and send nothing, not even
                // ButtonMoved.
                if (touch.phase == TouchPhase.Began)
                {
                    ButtonDown(hit2d.transform);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    ButtonMove(hit2d.transform);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    ButtonUp(hit2d.transform);
                }
            }
            else
            {
                ButtonMoved();
            }
        }
        else
        {
            ButtonMoved();
        }
    }

    private void DeviceTap3D(Touch touch)
    {
        Ray ray = upcamera.ScreenPointToRay(touch.position);

        RaycastHit hit;
        bool coll = Physics.Raycast(ray, out hit, Mathf.Infinity);

        if (coll)
        {
            GameObject hitedObj = hit.transform.gameObject;
            int hitedobjlayer = 1 << hitedObj.layer;

            if (hitedobjlayer == this.upobjlayers.value)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    ButtonDown(hit.transform);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    ButtonMove(hit.transform);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    ButtonUp(hit.transform);
                }
            }
            else
            {
                ButtonMoved();
            }
        }
        else
        {
            ButtonMoved();
        }
    }

    /// <summary>
    /// ボタン反応
    /// </summary>
    /// <param name="other"></param>
    private void ButtonDown(Transform other)
    {
        // The latch is shared by both cameras, so only the first down per frame reaches an
        // IObjEvent; for a background and a front object under one finger, the background one,
        // handled first, gets it.
        if (this.istapdown)//2回目の処理が起こったら抜ける
        {
            return;
        }

        // The effect is spawned before the IObjEvent check, so it also appears over colliders that
        // have no event.
        TapEffect(TapEffectTiming.Down, other.position);

        EscapeSystem.IObjEvent clickevent = other.gameObject.GetComponent<EscapeSystem.IObjEvent>();
        if (clickevent != null
        )
        {
            // The latch is set only when an event is delivered, so taps on plain colliders do not
            // block later ones in the same frame.
            this.istapdown = true;
            clickevent.ButtonDown();
        }

        //2回目の処理を起こさない為の待ち
        if (this.istapdown) StartCoroutine(IDownDetection());
    }

    private IEnumerator IDownDetection()
    {
        yield return null;

        this.istapdown = false;
    }

    /// <summary>
    /// Mirrors ButtonDown for the Ended phase, with its own istapup latch and the Release effect
    /// timing.
    /// </summary>
    private void ButtonUp(Transform other)
    {
        if (this.istapup)
        {
            return;
        }

        TapEffect(TapEffectTiming.Release, other.position);

        EscapeSystem.IObjEvent clickevent = other.gameObject.GetComponent<EscapeSystem.IObjEvent>();
        if (clickevent != null)
        {
            this.istapup = true;
            clickevent.ButtonUp();
        }

        //2回目の処理を起こさない為の待ち
        if (this.istapup) StartCoroutine(IUpDetection());
    }

    private IEnumerator IUpDetection()
    {
        yield return null;

        this.istapup = false;
    }

    private void ButtonMove(Transform other)
    {
        // Objects without an IObjEvent are ignored here, leaving the current drag target
        // unchanged.
        EscapeSystem.IObjEvent clickevent = other.gameObject.GetComponent<EscapeSystem.IObjEvent>();
        if (clickevent != null)
        {
            if (this.pre_dragevent == null)
            {
                this.pre_dragevent = clickevent;
            }
            else
            {
                // When the finger slides onto another event object, the old one gets ButtonMoved
                // before the new one gets ButtonMove.
                if (this.pre_dragevent != clickevent)
                {
                    this.pre_dragevent.ButtonMoved();
                    this.pre_dragevent = clickevent;
                }
            }

            this.isdrag = true;

            clickevent.ButtonMove();

        }
    }

    private void ButtonMoved()
    {
        // Acts once per drag: the flags are cleared, so further misses call nothing.
        if (this.isdrag && this.pre_dragevent != null)
        {
            this.isdrag = false;
            this.pre_dragevent.ButtonMoved();
            this.pre_dragevent = null;
        }
    }
}
