/*
 * Per-background handler components each pass a fixed event tag to their inherited ExecutionEvent,
 * and CommonMethod routes tags to whichever of those components on its GameObject declares them.
 * Init must run before SetEvent or ExecutionEvent: it initializes each BaseBgMethod component with
 * the game manager and indexes it by its type name without the namespace. SetEvent and
 * ExecutionEvent then search the indexed components for one whose GetEventTags holds the tag and
 * delegate to it, logging when none matches. EditorInit separately rebuilds a serialized list of
 * the same components for editor use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace EscapeSystem
{
    /// <summary>
    /// Each handler passes a literal tag string, so the exact text, including spacing, must match
    /// the tag it is meant to trigger.
    /// </summary>
    public sealed class Bg02Method : BaseBgMethod
    {
        public void OnWindow()
        {
            ExecutionEvent("窓");
        }

        public void OnWindowOpen()
        {
            ExecutionEvent("窓開け");
        }

        public void OnSofaUnder()
        {
            ExecutionEvent("ソファ下");
        }

        public void OnShelfSweet()
        {
            ExecutionEvent("スウィートルーム棚");
        }

        public void OnVerandaSweet()
        {
            ExecutionEvent("ベランダスウィート");
        }
    }

    public sealed class Bg03Method : BaseBgMethod
    {
        public void OnArt()
        {
            ExecutionEvent("絵画");
        }

        public void OnChair()
        {
            ExecutionEvent("椅子");
        }

        public void OnChairUp()
        {
            ExecutionEvent("椅子上げ");
        }

        public void OnFrontEntrance()
        {
            ExecutionEvent("玄関前移動");
        }

        public void OnTable()
        {
            ExecutionEvent("テーブル");
        }

        public void OnArt02()
        {
            ExecutionEvent("絵画02");
        }

        public void OnArtSweet()
        {
            ExecutionEvent("絵画スウィートルーム");
        }
    }

    public sealed class Bg04Method : BaseBgMethod
    {
        public void OnToiletDoor()
        {
            ExecutionEvent("トイレ移動");
        }
        public void OnBedRoomDoor()
        {
            ExecutionEvent("寝室移動");
        }
        public void OnSweetBed()
        {
            ExecutionEvent("スウィートルームベッド");
        }

        public void OnSweetBedOpen()
        {
            ExecutionEvent("スウィートルームベッドめくり");
        }
    }

    public sealed class Bg05Method : BaseBgMethod
    {
        public void OnBed()
        {
            ExecutionEvent("ベッド");
        }
        public void OnPillowLeft()
        {
            ExecutionEvent("左枕");
        }
        public void OnPillowRight()
        {
            ExecutionEvent("右枕");
        }
        public void OnTowelLeft()
        {
            ExecutionEvent("左タオルケット");
        }
        public void OnTowelRight()
        {
            ExecutionEvent("右タオルケット");
        }
        public void OnPCDesk()
        {
            ExecutionEvent("PC机");
        }
        public void OnPCKeyboard()
        {
            ExecutionEvent("PCキーボード");
        }
        public void OnSideDesk()
        {
            ExecutionEvent("サイドデスク");
        }
        public void OnSideDeskTop()
        {
            ExecutionEvent("サイドデスク上");
        }

        public void OnSideDeskBottom()
        {
            ExecutionEvent("サイドデスク下");
        }

        public void OnBed02()
        {
            ExecutionEvent("ベッド02");
        }
    }

    public sealed class Bg06Method : BaseBgMethod
    {
        public void OnOwl()
        {
            ExecutionEvent("フクロウ");
        }

        public void OnTreasureChest()
        {
            ExecutionEvent("宝箱");
        }

        public void OnTreasureChestSwitch()
        {
            ExecutionEvent("宝箱の蓋");
        }
    }

    /// <summary>
    /// Like the other classes here, this only forwards its tag; the behaviour comes from whatever
    /// MethodEvent was registered for it.
    /// </summary>
    public sealed class Bg07Method : BaseBgMethod
    {
        public void OnEntranceDoor()
        {
            ExecutionEvent("玄関ドア");
        }
    }

    public sealed class Bg08Method : BaseBgMethod
    {
        public void OnSink()
        {
            ExecutionEvent("シンク");
        }
        public void OnToiletPaper()
        {
            ExecutionEvent("トイレットペーパー");
        }
        public void OnToiletPaperUp()
        {
            ExecutionEvent("トイレットペーパー上げ");
        }

        public void OnToilet()
        {
            ExecutionEvent("便器");
        }
        public void OnToiletUp01()
        {
            ExecutionEvent("便器アップ01");
        }
        public void OnToiletUp02()
        {
            ExecutionEvent("便器アップ02");
        }
    }

    public sealed class Bg09Method : BaseBgMethod
    {
        public void OnEscapeDoorUp()
        {
            ExecutionEvent("出口ドア");
        }
    }

    public sealed class Bg10Method : BaseBgMethod
    {
        public void OnEscapeDoor()
        {
            ExecutionEvent("脱出ドア");
        }
    }

    /// <summary>
    /// Pairs an event tag with the MethodEvent to register for it, so callers can hand a single
    /// entry or a list to CommonMethod.SetEvent.
    /// </summary>
    public struct Option
    {
        public string eventtag;
        public MethodEvent methodevent;

        public Option(string tag, MethodEvent m_event)
        {
            eventtag = tag;
            methodevent = m_event;
        }
    }

    public class CommonMethod : MonoBehaviour
    {
        /// <summary>
        /// Serialized but hidden from the inspector; filled only by EditorInit, never by Init.
        /// </summary>
        [SerializeField, HideInInspector]
        public List<EditorOption> editoroptions = new List<EditorOption>();

        [System.Serializable]
        public class EditorOption
        {
            public EditorOption(BaseBgMethod _basebgmethod)
            {
                basebgmethod = _basebgmethod;
                // Strips the namespace prefix, so EscapeSystem.Bg05Method becomes Bg05Method; Init
                // builds its dictionary keys the same way.
                ClassName = basebgmethod.GetType().ToString().Replace("EscapeSystem.", string.Empty);
            }
            public BaseBgMethod basebgmethod;
            public string ClassName { get; private set; }
        }

        /// <summary>
        /// Keyed by type name, so only the first component of each type that Init meets is kept and
        /// later ones of that type are skipped.
        /// </summary>
        private Dictionary<string, BaseBgMethod> commonmethods = new Dictionary<string, BaseBgMethod>();

        //共通メソッド設定前に最初に呼ばれる.
        public void EditorInit()
        {
            // Clearing first makes repeated calls rebuild the list from the current components
            // instead of appending to it.
            editoroptions.Clear();
            transform.GetComponents<BaseBgMethod>().ToList().ForEach(ibgcommon =>
            {
                var editor = new EditorOption(ibgcommon);
                if (!editoroptions.Contains(editor))
                {
                    editoroptions.Add(editor);
                }
            });
        }

        /// <summary>
        /// Must run before any SetEvent or ExecutionEvent call, since those look only in the
        /// dictionary filled here; calling it again re-initializes every component but keeps the
        /// entries already stored.
        /// </summary>
        public void Init(BaseGameManager manager)
        {
            transform.GetComponents<BaseBgMethod>().ToList().ForEach(ibgcommon =>
            {
                ibgcommon.Init(manager);
                var classname = ibgcommon.GetType().ToString().Replace("EscapeSystem.", string.Empty);
                if (!commonmethods.ContainsKey(classname))
                {
                    commonmethods.Add(classname, ibgcommon);
                }
            });
        }


        public void SetEvent(string eventtag, MethodEvent methodevent)
        {
            // Registration goes to the component whose declared tags include eventtag; an unknown
            // tag is only logged, with nothing thrown.
            var bgmethod = GetBgMethod(eventtag);
            if (bgmethod != null)
            {
                bgmethod.SetEvent(eventtag, methodevent);
            }
            else
            {
                Debug.Log("[" + eventtag + "]が定義されてるクラスがないよ！！");
            }
        }

        public void SetEvent(Option option)
        {
            SetEvent(option.eventtag, option.methodevent);
        }

        public void SetEvent(List<Option> options)
        {
            // Registers in list order; an unknown tag is logged and the loop carries on with the
            // rest.
            for (int i = 0; i < options.Count; i++)
            {
                SetEvent(options[i].eventtag, options[i].methodevent);
            }
        }

        //イベント実行
        public void ExecutionEvent(string eventtag)
        {
            // Uses the same tag lookup as SetEvent, so a tag fires only if Init indexed a
            // component declaring it.
            var bgmethod = GetBgMethod(eventtag);
            if (bgmethod != null)
            {
                bgmethod.ExecutionEvent(eventtag);
            }
            else
            {
                Debug.Log("[" + eventtag + "]が定義されてるクラスがないよ！！");
            }
        }

        public void ExecutionEvent(Option option)
        {
            ExecutionEvent(option.eventtag);
        }

        //EventTagからクラス取得
        private BaseBgMethod GetBgMethod(string eventtag)
        {
            // Scans every indexed component's tags on each call; if two components declare the
            // same tag, dictionary enumeration order decides which one is returned.
            foreach (var key in commonmethods.Keys)
            {
                // Compares each entry's tag with ==, so matching is exact and case-sensitive;
                // FirstOrDefault yields null when nothing matches.
                var target = commonmethods[key].GetEventTags.Where(option => option.tag == eventtag).FirstOrDefault();
                if (target != null)
                {
                    return commonmethods[key];
                }
            }
            return null;
        }
    }
}
