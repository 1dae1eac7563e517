using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 上下のツールバー
    /// The arrows' UIButtons are bound in the scene to OnBackArrow / OnLeftArrow / OnRightArrow.
    /// </summary>
    public class UIToolBar : MonoBehaviour, IUIObject
    {
        [SerializeField]
        UIBottombar bottombar = null;
        [SerializeField]
        TopbarObj topbar = null;

        BaseGameManager manager = null;

        /// <summary>
        /// Called with the new view's name (GetBgName) after each left / right move.
        /// </summary>
        Action<string> bgmove_event = null;

        public UIBottombar Bottombar { get => bottombar; }
        public TopbarObj Topbar { get => topbar; }

        /// <summary>
        /// The parent tag given by the last MovedLocation.
        /// </summary>
        public string GetLocation { get; private set; }

        public void Init(BaseGameManager _manager)
        {
            // The arrows use this manager's background.
            manager = _manager;
            // Hides the bottom bar and its close button and gathers its colliders; the stage shows
            // the bar again once its fade has ended.
            bottombar.Init();
        }

        public void SetBgMoveDelegate(Action<string> callback)
        {
            bgmove_event = callback;
        }

        /// <summary>
        /// ツールバーの表示非表示
        /// </summary>
        public void IsToolBarActive(ToolBarType type, bool isactive)
        {
            if (type == ToolBarType.All || type == ToolBarType.Bottom)
                bottombar.IsActive = isactive;
            if (type == ToolBarType.All || type == ToolBarType.Top)
                topbar.IsActive = isactive;
        }

        /// <summary>
        /// ツールバーの操作判定だけを切り替える(表示はそのまま)
        /// </summary>
        public void IsToolBarCollActive(ToolBarType type, bool isactive)
        {
            if (type == ToolBarType.All || type == ToolBarType.Bottom)
                bottombar.IsCollActive(isactive);
            if (type == ToolBarType.All || type == ToolBarType.Top)
                topbar.IsCollActive(isactive);
        }

        /// <summary>
        /// Sets the left / right arrows for the view shown now, as after a left / right move;
        /// stages that want other arrows set them after this.
        /// </summary>
        public void BottombarActiveSwitch()
        {
            ArrowUpdate();
        }

        /// <summary>
        /// 移動した場所(親タグ)を記録する
        /// </summary>
        public void MovedLocation(string parenttag)
        {
            GetLocation = parenttag;
        }

        /// <summary>
        /// 戻る矢印
        /// </summary>
        public void OnBackArrow()
        {
            bottombar.BackArrow.EventExecute(manager.GetBgObj.GetViewName);
        }

        /// <summary>
        /// 左矢印: 同じ部屋の左隣の景色へ
        /// </summary>
        public void OnLeftArrow()
        {
            if (!manager.GetBgObj.LeftMove()) return;
            bottombar.LeftArrow.EventExecute(manager.GetBgObj.GetBgName);
            Moved();
        }

        /// <summary>
        /// 右矢印: 同じ部屋の右隣の景色へ
        /// </summary>
        public void OnRightArrow()
        {
            if (!manager.GetBgObj.RightMove()) return;
            bottombar.RightArrow.EventExecute(manager.GetBgObj.GetBgName);
            Moved();
        }

        /// <summary>
        /// The neighbouring views show the side arrows, then the stage's arrow table for the new
        /// view (the one run when the last close-up closes) has its say, and the stage's
        /// BgMovedEvent has the last word.
        /// </summary>
        void Moved()
        {
            ArrowUpdate();
            bottombar.IsBackActive(true);
            if (manager.GetUpScreen.OnAllClose != null)
                manager.GetUpScreen.OnAllClose(manager.GetBgObj.GetBgName);
            if (bgmove_event != null)
                bgmove_event(manager.GetBgObj.GetBgName);
        }

        void ArrowUpdate()
        {
            bottombar.IsArrowActive(UIBottombar.ArrowType.Left, manager.GetBgObj.HasLeft);
            bottombar.IsArrowActive(UIBottombar.ArrowType.Right, manager.GetBgObj.HasRight);
        }

        /// <summary>
        /// 上のバー: Home (menu) and Select buttons under one body object.
        /// </summary>
        [Serializable]
        public class TopbarObj
        {
            [SerializeField]
            GameObject body = null;
            [SerializeField]
            ButtonObj home = null;
            [SerializeField]
            ButtonObj select = null;

            public ButtonObj Home { get => home; }
            public ButtonObj Select { get => select; }

            public bool IsActive { get => body.activeSelf; set => body.SetActive(value); }

            public void IsCollActive(bool isactive)
            {
                var colls = body.GetComponentsInChildren<Collider2D>(true);
                for (int i = 0; i < colls.Length; i++)
                    colls[i].enabled = isactive;
            }
        }
    }
}
