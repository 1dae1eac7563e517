using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// 背景オブジェクトを管理するクラス
    /// 
    /// Rooms are the direct children, named by parent tag ("部屋", "単独部屋01", "ステージクリア" …);
    /// the views of a room are its direct children, named by child tag ("左部屋", "中央部屋" …);
    /// the objects of a view sit anywhere under it. Only the current view of the current room is
    /// shown.
    /// </summary>
    public class BgObjManager : MonoBehaviour
    {
        /// <summary>
        /// 景色ごとのマップ番号
        /// </summary>
        [System.Serializable]
        public class StageID
        {
            /// <summary>景色の名前 (子タグ)</summary>
            public string viewtag;
            /// <summary>マップの番号</summary>
            public int id;
        }

        [SerializeField]
        private List<StageID> stageids = new List<StageID>();

        private string parenttag = string.Empty;
        private string childtag = string.Empty;

        private bool iscoll;
        private bool iscolllock;

        /// <summary>
        /// 上画面の管理 (同じ親の下)
        /// </summary>
        private UpScreenManager upscreen;

        /// <summary>
        /// 親タグ + "の" + 子タグ (例: "部屋の中央部屋")
        /// </summary>
        public string GetBgName
        {
            get { return parenttag + "の" + childtag; }
        }

        /// <summary>
        /// 今の景色の名前 (子タグ)
        /// </summary>
        public string GetViewName
        {
            get { return childtag; }
        }

        /// <summary>
        /// true で背景のタップを受け付けない。上画面が開いている間も true。
        /// </summary>
        public bool IsColl
        {
            get { return iscoll || iscolllock || (upscreen != null && upscreen.IsUp); }
            set { iscoll = value; }
        }

        /// <summary>
        /// true にすると以後 IsColl を強制的に true にする (脱出時)
        /// </summary>
        public bool IsCollLock
        {
            set { iscolllock = value; }
        }

        public bool HasLeft
        {
            get { return ViewIndex() > 0; }
        }

        public bool HasRight
        {
            get
            {
                int index = ViewIndex();
                return index >= 0 && index < Views(parenttag).Count - 1;
            }
        }

        /// <summary>
        /// 初期化: 最初に表示されている部屋の、最初に表示されている景色から始める
        /// (none shown: the first view of the first room).
        /// </summary>
        public IEnumerator Init()
        {
            if (transform.parent != null)
            {
                upscreen = transform.parent.GetComponentInChildren<UpScreenManager>(true);
            }

            Transform start = null;
            foreach (var room in Children(transform))
            {
                if (!room.gameObject.activeSelf)
                {
                    continue;
                }
                foreach (var view in Children(room))
                {
                    if (view.gameObject.activeSelf)
                    {
                        start = view;
                        break;
                    }
                }
                if (start != null)
                {
                    break;
                }
            }
            if (start == null)
            {
                var rooms = Children(transform);
                if (rooms.Count > 0 && Children(rooms[0]).Count > 0)
                {
                    start = Children(rooms[0])[0];
                }
            }

            if (start != null)
            {
                ActiveStage(start.parent.name, start.name);
            }

            yield break;
        }

        /// <summary>
        /// 部屋 parenttag の景色 childtag だけを表示する
        /// </summary>
        public void ActiveStage(string _parenttag, string _childtag)
        {
            parenttag = _parenttag;
            childtag = _childtag;

            foreach (var room in Children(transform))
            {
                bool isroom = room.name == parenttag;
                room.gameObject.SetActive(isroom);
                if (!isroom)
                {
                    continue;
                }
                foreach (var view in Children(room))
                {
                    view.gameObject.SetActive(view.name == childtag);
                }
            }
        }

        /// <summary>
        /// 今の景色のマップ番号
        /// </summary>
        public int NowStageID()
        {
            foreach (var stageid in stageids)
            {
                if (stageid.viewtag == childtag)
                {
                    return stageid.id;
                }
            }
            return 0;
        }

        /// <summary>
        /// 同じ部屋の左隣の景色へ。なければ false。
        /// </summary>
        public bool LeftMove()
        {
            if (!HasLeft)
            {
                return false;
            }
            ActiveStage(parenttag, Views(parenttag)[ViewIndex() - 1].name);
            return true;
        }

        /// <summary>
        /// 同じ部屋の右隣の景色へ。なければ false。
        /// </summary>
        public bool RightMove()
        {
            if (!HasRight)
            {
                return false;
            }
            ActiveStage(parenttag, Views(parenttag)[ViewIndex() + 1].name);
            return true;
        }

        /// <summary>
        /// 景色 viewtag (表示中でなくてもよい) の中の objtag のイベント。なければ null。
        /// </summary>
        public IObjEvent GetBgObjEvent(string viewtag, string objtag)
        {
            var obj = FindObj(viewtag, objtag);
            return obj != null ? obj.GetComponent<IObjEvent>() : null;
        }

        /// <summary>
        /// 景色 viewtag (表示中でなくてもよい) の中の objtag のコンポーネント。なければ null。
        /// </summary>
        public T GetBgObjEventComponent<T>(string viewtag, string objtag) where T : Component
        {
            var obj = FindObj(viewtag, objtag);
            return obj != null ? obj.GetComponent<T>() : null;
        }

        private Transform FindObj(string viewtag, string objtag)
        {
            foreach (var view in transform.GetAllChildren<Transform>(true).FindAll(view => view.name == viewtag))
            {
                var obj = view.GetAllChildren<Transform>(true).Find(child => child.name == objtag);
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        private int ViewIndex()
        {
            var views = Views(parenttag);
            for (int i = 0; i < views.Count; i++)
            {
                if (views[i].name == childtag)
                {
                    return i;
                }
            }
            return -1;
        }

        private List<Transform> Views(string roomtag)
        {
            foreach (var room in Children(transform))
            {
                if (room.name == roomtag)
                {
                    return Children(room);
                }
            }
            return new List<Transform>();
        }

        /// <summary>
        /// 直下の子 (非表示も含む、並び順)
        /// </summary>
        private static List<Transform> Children(Transform parent)
        {
            var children = new List<Transform>();
            for (int i = 0; i < parent.childCount; i++)
            {
                children.Add(parent.GetChild(i));
            }
            return children;
        }
    }
}
