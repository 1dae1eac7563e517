using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// タップできる背景・上画面のオブジェクト
    /// 
    /// The scene binds onclick (a tap: down then up on this object) and, for drags, ondown /
    /// onmove / onup. Nothing runs while the object is hidden or IsColl is false.
    /// </summary>
    public class BgObjEvent : MonoBehaviour, IObjEvent
    {
        /// <summary>
        /// タップ時のイベント
        /// </summary>
        public List<EventDelegate> onclick = new List<EventDelegate>();
        /// <summary>
        /// 押した時のイベント
        /// </summary>
        public List<EventDelegate> ondown = new List<EventDelegate>();
        /// <summary>
        /// ドラッグ中のイベント
        /// </summary>
        public List<EventDelegate> onmove = new List<EventDelegate>();
        /// <summary>
        /// 離した時・ドラッグが外れた時のイベント
        /// </summary>
        public List<EventDelegate> onup = new List<EventDelegate>();

        /// <summary>
        /// The object the current touch went down on. Only one down is sent per frame, so one
        /// holder serves background and close-up objects alike.
        /// </summary>
        private static BgObjEvent pressed;

        private bool iscoll = true;
        private bool isrender = true;

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        /// <summary>
        /// The collider is switched with it, so a touch passes through to what lies behind.
        /// </summary>
        public bool IsColl
        {
            get { return iscoll; }
            set
            {
                iscoll = value;
                var coll2d = GetComponent<Collider2D>();
                if (coll2d != null)
                {
                    coll2d.enabled = value;
                }
            }
        }

        public bool IsRender
        {
            get { return isrender; }
            set
            {
                isrender = value;
                foreach (var render in gameObject.GetComponentsInChildren<Renderer>(true))
                {
                    render.enabled = value;
                }
            }
        }

        public Transform GetTransform
        {
            get { return transform; }
        }

        public T GetObjComponent<T>()
        {
            return GetComponent<T>();
        }

        public void ButtonDown()
        {
            if (!IsTapEnable())
            {
                return;
            }
            pressed = this;
            EventDelegate.Execute(ondown);
        }

        public void ButtonUp()
        {
            // A tap counts only when the touch went down on this same object.
            if (pressed != this)
            {
                return;
            }
            pressed = null;
            if (!IsTapEnable())
            {
                return;
            }
            EventDelegate.Execute(onup);
            EventDelegate.Execute(onclick);
        }

        public void ButtonMove()
        {
            if (pressed != this || !IsTapEnable())
            {
                return;
            }
            EventDelegate.Execute(onmove);
        }

        /// <summary>
        /// The drag left this object: the press ends here without a tap.
        /// </summary>
        public void ButtonMoved()
        {
            if (pressed != this)
            {
                return;
            }
            pressed = null;
            if (!IsTapEnable())
            {
                return;
            }
            EventDelegate.Execute(onup);
        }

        private bool IsTapEnable()
        {
            return iscoll && gameObject.activeSelf;
        }
    }
}
