using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// UIButton一つ分のイベントと表示
    /// </summary>
    [Serializable]
    public class ButtonObj
    {
        [SerializeField]
        UIButton button = null;

        EventDelegate.Callback callback;

        /// <summary>
        /// Keeps the callback for EventExecute. A button whose onClick the scene left empty gets
        /// EventExecute bound, so a tap on it runs the callback; a button the scene bound to its
        /// owner's handler (UIMenu.OnHome ...) keeps that handler, which calls EventExecute itself.
        /// null leaves no callback, so EventExecute does nothing.
        /// </summary>
        public void SetEvent(EventDelegate.Callback _callback)
        {
            callback = _callback;
            if (button.onClick.Count == 0)
                EventDelegate.Add(button.onClick, EventExecute);
        }

        public void EventExecute()
        {
            if (callback != null)
                callback();
        }

        /// <summary>
        /// value: shown or hidden (every caller passes iscolor false).
        /// </summary>
        public void SetActive(bool iscolor, bool value)
        {
            button.gameObject.SetActive(value);
        }
    }
}
