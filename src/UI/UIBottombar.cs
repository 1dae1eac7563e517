/*
 * Bottom bar of the tool bar that holds the left, right and back arrows, the two close buttons and
 * the joystick, and exposes them so other classes can wire events. Init hides the bar, initialises
 * the joystick, hides the close button and collects the Collider2D children, so IsCollActive can
 * switch them together. AnchorHeight reads and writes the vertical pixel offset of the bar's
 * UIAnchor and fetches the anchor on first use.
 */
using GameExtention;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class UIBottombar : BaseObject
    {
        [SerializeField]
        ArrowObj left = null;
        [SerializeField]
        ArrowObj right = null;
        [SerializeField]
        ButtonObj upclose = null;
        [SerializeField]
        ButtonObj bgupclose = null;
        [SerializeField]
        UIJoyStick joystick = null;
        [SerializeField]
        ArrowObj back = null;

        UIAnchor anchor = null;
        /// <summary>
        /// Only Init fills this list, so IsCollActive does nothing before Init has run.
        /// </summary>
        List<Collider2D> colls = new List<Collider2D>();

        /// <summary>
        /// These are bit flags, so one call can target one arrow or both. All equals 3 and passes
        /// both HasFlag checks in IsArrowActive.
        /// </summary>
        [Flags]
        public enum ArrowType
        {
            Left = 1,
            Right = 2,
            All = Left | Right,
        }

        public ArrowObj LeftArrow { get => left; }
        public ArrowObj RightArrow { get => right; }
        public ArrowObj BackArrow { get => back; }
        public ButtonObj UpClose { get => upclose; }
        public ButtonObj BgUpClose { get => bgupclose; }
        public UIJoyStick JoyStick { get => joystick; }
        public float AnchorHeight { get
            {
                if (anchor == null)
                    anchor = CacheGameObject.GetComponent<UIAnchor>();
                return anchor.pixelOffset.y;
            }
            set {
                if (anchor == null)
                    anchor = CacheGameObject.GetComponent<UIAnchor>();
                var offset = anchor.pixelOffset;
                offset.y = value;
                anchor.pixelOffset = offset;
                // runOnlyOnce is set before AnchorUpdate so the anchor applies the new offset in
                // this update and then stops running again.
                anchor.runOnlyOnce = true;
                anchor.AnchorUpdate();
            }
        }

        public void Init()
        {
            if(IsActive) IsActive = false;
            JoyStick.Init();
            UpClose.SetActive(false, false);
            var childs = CacheTransform.GetAllChildren<Collider2D>(true);
            childs.ForEach((child) =>  colls.Add(child));
        }

        /// <summary>
        /// 矢印を表示非表示にする
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isactive"></param>
        public void IsArrowActive(ArrowType type , bool isactive)
        {
            // Both arrows are switched with iscolor false, so this call changes only visibility.
            if (type.HasFlag(ArrowType.Left))
                left.SetActive(false, isactive);
            if (type.HasFlag(ArrowType.Right))
                right.SetActive(false, isactive);
        }

        /// <summary>
        /// BackArrowの表示非表示.
        /// </summary>
        /// <param name="isbackactive"></param>
        public void IsBackActive(bool isbackactive)
        {
            back.SetActive(false, isbackactive);
        }

        /// <summary>
        ///　Colliderのon/off
        /// </summary>
        /// <param name="isactive"></param>
        public void IsCollActive(bool isactive)
        {
            for (int i = 0; i < colls.Count; i++)
                colls[i].enabled = isactive;
        }

        /// <summary>
        /// Serializable wrapper around an arrow sprite with a single callback. The string passed to
        /// EventExecute goes straight to that callback as a background tag.
        /// </summary>
        [Serializable]
        public class ArrowObj
        {
            public delegate void ArrowEvent(string bgtag);

            [SerializeField]
            UIBasicSprite _arrow = null;

            ArrowEvent _arrow_event;

            public Transform CachedTransform { get => _arrow.cachedTransform; }

            public void Init()
            {
            }

            public void SetEvent(ArrowEvent callback)
            {
                // A null callback leaves the current one in place, so this method can replace an
                // event but cannot clear it.
                if (callback != null)
                    _arrow_event = callback;
            }

            public void EventExecute(string bgtag)
            {
                if (_arrow_event != null)
                    _arrow_event(bgtag);
            }

            public void SetActive(bool iscolor , bool value)
            {
                _arrow.SetActive(iscolor, value);
            }

            /// <summary>
            /// This overload always shows the arrow.
            /// </summary>
            public void SetActive(bool iscolor)
            {
                SetActive(iscolor, true);
            }
        }
    }
}
