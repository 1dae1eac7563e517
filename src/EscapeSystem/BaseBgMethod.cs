using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// 背景の共通メソッドの基底
    /// 
    /// A subclass's tap handlers forward fixed tags to ExecutionEvent; the tags this component
    /// owns are listed in the scene (eventtags), and CommonMethod routes SetEvent/ExecutionEvent
    /// to the component whose list holds the tag.
    /// </summary>
    public abstract class BaseBgMethod : MonoBehaviour
    {
        /// <summary>
        /// イベントタグと登録された処理
        /// </summary>
        [System.Serializable]
        public class EventTag
        {
            public string tag;
            [System.NonSerialized]
            public MethodEvent methodevent;
        }

        [SerializeField]
        private List<EventTag> eventtags = new List<EventTag>();

        protected BaseGameManager manager;

        /// <summary>
        /// このコンポーネントが持つイベントタグ
        /// </summary>
        public IEnumerable<EventTag> GetEventTags
        {
            get { return eventtags; }
        }

        public void Init(BaseGameManager _manager)
        {
            manager = _manager;
        }

        /// <summary>
        /// タグに処理を登録する (置き換え)
        /// </summary>
        public void SetEvent(string eventtag, MethodEvent methodevent)
        {
            var target = eventtags.Find(option => option.tag == eventtag);
            if (target != null)
            {
                target.methodevent = methodevent;
            }
        }

        /// <summary>
        /// タグの処理を実行する
        /// </summary>
        public void ExecutionEvent(string eventtag)
        {
            var target = eventtags.Find(option => option.tag == eventtag);
            if (target == null)
            {
                Debug.Log("[" + eventtag + "]が定義されてるクラスがないよ！！");
                return;
            }
            if (target.methodevent != null)
            {
                target.methodevent();
            }
        }
    }
}
