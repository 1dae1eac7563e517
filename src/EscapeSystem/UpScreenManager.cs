using System;
using System.Collections.Generic;
using UnityEngine;
using UI;

namespace EscapeSystem
{
    /// <summary>
    /// 上画面を管理するクラス
    /// 
    /// Close-ups are the direct children (each with an UpObj), named by close-up tag, and are
    /// shown as a stack: only the top one is active. While any is open the background takes no
    /// taps, the arrows are hidden and the bottom bar's close button is shown.
    /// </summary>
    public class UpScreenManager : MonoBehaviour
    {
        /// <summary>
        /// 最後の上画面が閉じた時に今の背景名 (GetBgName) で呼ばれる
        /// </summary>
        public Action<string> OnAllClose;

        private BaseGameManager manager;

        private Dictionary<string, UpObj> upobjs = new Dictionary<string, UpObj>();

        /// <summary>
        /// 開いている上画面 (最後が一番上)
        /// </summary>
        private List<UpObj> upstack = new List<UpObj>();

        /// <summary>
        /// SelectShow で選ばれた上画面: 次の Show はこれで一番上を置き換える
        /// </summary>
        private string selecttag;

        private bool iscoll;

        /// <summary>
        /// 上画面が開いているか
        /// </summary>
        public bool IsUp
        {
            get { return upstack.Count > 0; }
        }

        /// <summary>
        /// true で上画面のタップを受け付けない。開いていない間も true。
        /// </summary>
        public bool IsColl
        {
            get { return iscoll || !IsUp; }
            set { iscoll = value; }
        }

        public void Init(BaseGameManager _manager)
        {
            manager = _manager;
            upobjs.Clear();
            upstack.Clear();
            foreach (var upobj in gameObject.GetComponentsInChildren<UpObj>(true))
            {
                if (upobj.transform.parent != transform || upobjs.ContainsKey(upobj.name))
                {
                    continue;
                }
                upobjs.Add(upobj.name, upobj);
                upobj.IsActive = false;
            }
        }

        /// <summary>
        /// 上画面を表示する
        /// </summary>
        public void Show(string uptag)
        {
            Show(uptag, null);
        }

        /// <summary>
        /// 上画面を表示して onshown を呼ぶ
        /// </summary>
        public void Show(string uptag, Action onshown)
        {
            var upobj = GetUpObj(uptag);
            bool isselect = selecttag == uptag;
            selecttag = null;
            if (upobj == null)
            {
                Debug.Log("[" + uptag + "]の上画面がないよ！！");
                return;
            }

            // A selected close-up takes the place of the one on top instead of opening over it.
            if (isselect && IsUp)
            {
                var top = upstack[upstack.Count - 1];
                upstack.RemoveAt(upstack.Count - 1);
                top.IsActive = false;
                if (top != upobj)
                {
                    top.CloseEvent();
                }
            }
            if (IsUp && upstack[upstack.Count - 1] != upobj)
            {
                upstack[upstack.Count - 1].IsActive = false;
            }
            upstack.Remove(upobj);
            upstack.Add(upobj);
            upobj.IsActive = true;

            // Showing a close-up makes it tappable and locks the background.
            iscoll = false;
            manager.GetBgObj.IsColl = true;
            var bottombar = manager.GetUIManager.ToolBar.Bottombar;
            bottombar.UpClose.SetActive(false, true);
            bottombar.IsArrowActive(UIBottombar.ArrowType.All, false);
            bottombar.IsBackActive(false);

            upobj.ShowEvent();
            if (onshown != null)
            {
                onshown();
            }
        }

        /// <summary>
        /// 次の Show(uptag) を今の上画面の置き換えにする (直後に同じタグで Show を呼ぶ)
        /// </summary>
        public void SelectShow(string uptag)
        {
            selecttag = uptag;
        }

        /// <summary>
        /// 上画面を一つ閉じる
        /// </summary>
        public void Close()
        {
            if (!IsUp)
            {
                return;
            }
            var top = upstack[upstack.Count - 1];
            upstack.RemoveAt(upstack.Count - 1);
            top.IsActive = false;
            top.CloseEvent();

            if (IsUp)
            {
                upstack[upstack.Count - 1].IsActive = true;
            }
            else
            {
                AllClosed(true);
            }
        }

        /// <summary>
        /// 上画面を全部閉じる
        /// isunlock false: the background stays as locked as it is (the callers lock input
        /// first and release it themselves after their sequence).
        /// </summary>
        public void AllClose(bool isunlock)
        {
            if (!IsUp)
            {
                return;
            }
            while (IsUp)
            {
                var top = upstack[upstack.Count - 1];
                upstack.RemoveAt(upstack.Count - 1);
                top.IsActive = false;
                top.CloseEvent();
            }
            AllClosed(isunlock);
        }

        /// <summary>
        /// 上画面 uptag。なければ null。
        /// </summary>
        public UpObj GetUpObj(string uptag)
        {
            UpObj upobj;
            return upobjs.TryGetValue(uptag, out upobj) ? upobj : null;
        }

        /// <summary>
        /// 上画面 uptag の中の objtag のイベント。なければ null。
        /// </summary>
        public IObjEvent GetUpObjEvent(string uptag, string objtag)
        {
            var obj = FindObj(uptag, objtag);
            return obj != null ? obj.GetComponent<IObjEvent>() : null;
        }

        /// <summary>
        /// 上画面 uptag の中の objtag のコンポーネント。なければ null。
        /// </summary>
        public T GetUpObjComponent<T>(string uptag, string objtag) where T : Component
        {
            var obj = FindObj(uptag, objtag);
            return obj != null ? obj.GetComponent<T>() : null;
        }

        private Transform FindObj(string uptag, string objtag)
        {
            var upobj = GetUpObj(uptag);
            if (upobj == null)
            {
                return null;
            }
            return upobj.transform.GetAllChildren<Transform>(true).Find(obj => obj.name == objtag);
        }

        /// <summary>
        /// 最後の上画面が閉じた: 閉じるボタンを隠し、背景を戻す
        /// </summary>
        private void AllClosed(bool isunlock)
        {
            manager.GetUIManager.ToolBar.Bottombar.UpClose.SetActive(false, false);
            if (isunlock)
            {
                manager.GetBgObj.IsColl = false;
            }
            if (OnAllClose != null)
            {
                OnAllClose(manager.GetBgObj.GetBgName);
            }
        }
    }
}
