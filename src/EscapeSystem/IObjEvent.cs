using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// タップできるオブジェクトのイベント
    /// InputEventTrigger が押下・離す・ドラッグを送る。背景にも上画面にも使う。
    /// </summary>
    public interface IObjEvent
    {
        /// <summary>押した</summary>
        void ButtonDown();
        /// <summary>離した</summary>
        void ButtonUp();
        /// <summary>上でドラッグしている</summary>
        void ButtonMove();
        /// <summary>ドラッグがこのオブジェクトから外れた</summary>
        void ButtonMoved();

        /// <summary>表示・非表示 (GameObject の active)</summary>
        bool IsActive { get; set; }
        /// <summary>false の間はタップを受け付けない</summary>
        bool IsColl { get; set; }
        /// <summary>描画のみの表示・非表示 (active はそのまま)</summary>
        bool IsRender { get; set; }

        T GetObjComponent<T>();

        Transform GetTransform { get; }
    }
}
