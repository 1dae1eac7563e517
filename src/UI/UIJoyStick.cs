/*
 * On-screen joystick that follows the pointer inside a circular limit while it is held and reports
 * a normalised axis. JoyStickDown and JoyStickUp set the touch state. On each Update while
 * touched, the knob moves to the pointer, is clamped to maxradius and divided by it, and the
 * result goes to JoyStickEvent. Init must run first to compute maxradius from the background
 * height and to capture the UI camera.
 */
using UnityEngine;
using GameExtention;

namespace UI
{
    public class UIJoyStick : BaseObject
    {
        public delegate void JoyStickEventDelegate(Vector2 axis);

        /// <summary>
        /// This fraction of the background sprite's height sets the knob's travel radius. With 0.35
        /// and a 200 pixel background, the radius is 70.
        /// </summary>
        [MyRange(0.0f, 1.0f)]
        [SerializeField]
        float MAX_RADIUS_RATE = 0.35f;

        [SerializeField]
        UIBasicSprite joystick = null;
        [SerializeField]
        UIBasicSprite bgsprite = null;

        Camera ui_camera = null;
        float maxradius = 0;

        public Vector2 Axis { get; private set; }
        public Transform JoyStickInfo { get => joystick.cachedTransform; }
        public Transform JoyStickBgInfo { get => bgsprite.cachedTransform; }
        public JoyStickEventDelegate JoyStickEvent { get; set; }

        bool istouch = false;
        bool isinit = false;

        /// <summary>
        /// Disabling resets the knob the same way JoyStickUp does, so a hold does not survive
        /// re-enabling.
        /// </summary>
        private void OnDisable()
        {
            istouch = false;
            Axis = Vector2.zero;
            JoyStickInfo.localPosition = Vector3.zero;
        }

        public void Init()
        {
            Axis = Vector2.zero;

            maxradius = bgsprite.height * MAX_RADIUS_RATE;
            ui_camera = UICamera.mainCamera;

            isinit = true;

            if (IsActive) IsActive = false;
        }

        void Update()
        {
            if (!istouch || !isinit) return;

            DisplayConfirmation();
            Move();
        }

        /// <summary>
        /// 長押し中
        /// </summary>
        public void JoyStickDown()
        {
            istouch = true;
        }

        /// <summary>
        /// 離される時
        /// </summary>
        public void JoyStickUp()
        {
            istouch = false;
            Axis = Vector2.zero;
            JoyStickInfo.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Touchされてるかの確認
        /// </summary>
        void DisplayConfirmation()
        {
        }

        /// <summary>
        /// 移動
        /// </summary>
        void Move()
        {
            if (!bgsprite.cachedGameObject.activeSelf) return;

            Vector3 touchPosition = ui_camera.ScreenToWorldPoint(Input.mousePosition);//再生用
            JoyStickInfo.position = touchPosition;

            // Distance is measured from the local origin, which is where JoyStickUp parks the
            // knob.
            var distance = Vector3.Distance(Vector3.zero, JoyStickInfo.localPosition);
            if (distance > maxradius)
            {
                // Outside the radius, the knob is put back on the circle along the same angle. A
                // pointer at local (140, 0) with radius 70 ends at (70, 0).
                float radian = CalcRadian(Vector3.zero, JoyStickInfo.localPosition);
                Vector3 pos = Vector3.zero;
                pos.x = maxradius * Mathf.Cos(radian);
                pos.y = maxradius * Mathf.Sin(radian);
                JoyStickInfo.localPosition = pos;
            }

            Vector3 joystickPos = JoyStickInfo.localPosition;
            // Each component falls in the range -1 to 1, so (70, 0) gives an axis of (1, 0).
            joystickPos.x = joystickPos.x / maxradius;
            joystickPos.y = joystickPos.y / maxradius;
            Axis = (Vector2)joystickPos;

            if (JoyStickEvent != null)
                JoyStickEvent(Axis);
        }

        /// <summary>
        /// JoyStickの角度を求める
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        float CalcRadian(Vector3 from , Vector3 to)
        {
            var fx = to.x - from.x;
            var fy = to.y - from.y;
            return Mathf.Atan2(fy, fx);
        }
    }
}
