using System;
using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// 上画面 (アップ画面) 一枚
    /// 
    /// Sits on a direct child of UpScreenManager named by its close-up tag. Its show events run
    /// each time UpScreenManager shows it, its close events each time it is closed.
    /// </summary>
    public class UpObj : MonoBehaviour
    {
        private List<Action> showevents = new List<Action>();
        private List<Action> closeevents = new List<Action>();

        /// <summary>
        /// 表示時のイベントを追加する
        /// </summary>
        public void AddShowEvent(Action showevent)
        {
            showevents.Add(showevent);
        }

        /// <summary>
        /// 表示時のイベントを置き換える (それまでのイベントは消える)
        /// </summary>
        public void SetShowEvent(Action showevent)
        {
            showevents.Clear();
            showevents.Add(showevent);
        }

        /// <summary>
        /// 閉じた時のイベントを追加する
        /// </summary>
        public void AddCloseEvent(Action closeevent)
        {
            closeevents.Add(closeevent);
        }

        internal bool IsActive
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        internal void ShowEvent()
        {
            // A copy, so an event that adds events does not disturb this pass.
            new List<Action>(showevents).ForEach(showevent => showevent());
        }

        internal void CloseEvent()
        {
            new List<Action>(closeevents).ForEach(closeevent => closeevent());
        }
    }
}
