/*
 * Scrollable hint panel that loads hint strings through HintTextDL and shows the one for a given
 * key. Init is skipped when dlflag is OFF. Otherwise it records the scene id, hides the panel and
 * the editor button, and starts HintTextDL with the scene id and paths. TextUpdate looks up the
 * key and assigns the result to Text, whose setter centres short text or top-aligns long text in
 * the scroll view.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EscapeSystem;
using GameExtention;

namespace UI
{
    public class UIHintView : MonoBehaviour
    {
        /// <summary>
        /// ON is the default, and it is the only state in which Init and TextUpdate do anything.
        /// </summary>
        enum DLFlag
        {
            ON = 0 ,
            OFF = 1 ,
        }

        [SerializeField]
        DLFlag dlflag = DLFlag.ON;
        [SerializeField]
        UIButton editor_button = null;
        [SerializeField]
        GameObject body = null;
        [SerializeField]
        UIScrollView scrollview = null;
        [SerializeField]
        UIScrollBar scrollbar = null;
        [SerializeField]
        UICenterOnChild center = null;
        [SerializeField]
        UILabel textlabel = null;
        [SerializeField]
        UILabel infolabel = null;
        [SerializeField]
        HintTextDL hinttextdl = null;

        protected int stageid = 0;
        protected Dictionary<string, string> datas = new Dictionary<string, string>();

        /// <summary>
        /// The panel body and the text label are switched together, so the label always follows the
        /// panel.
        /// </summary>
        public bool IsActive { get => body.activeSelf; set { body.SetActive(value); textlabel.gameObject.SetActive(value); } }
        public bool IsEditorButton { get => editor_button.isEnabled; set => editor_button.isEnabled = value; }
        public string Text
        {
            get => textlabel.text;
            set
            {
                textlabel.text = value;
                // ResizeHeight makes the label's height track the new text before the comparison
                // below reads it.
                textlabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                textlabel.ResizeCollider();

                // Text shorter than the view is centred by UICenterOnChild. Longer text gets a top
                // pivot with centring turned off, so scrolling starts at its first line.
                if (scrollview.panel.GetViewSize().y > textlabel.height)
                {
                    center.enabled = true;
                    scrollview.contentPivot = UIWidget.Pivot.Center;
                    scrollview.ResetPosition();
                    center.Recenter();
                }
                else
                {
                    center.enabled = false;
                    scrollview.contentPivot = UIWidget.Pivot.Top;
                    scrollview.ResetPosition();
                }
            }
        }

        public string InfoLabel
        {
            // Returns the literal "None" when no info label is assigned.
            get => infolabel != null ? infolabel.text : "None";
            set
            {
                if (infolabel != null)
                    infolabel.text = value;
            }
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public void Init(params string[] paths)
        {
            if (dlflag == DLFlag.OFF) return;

            stageid = SceneMerge.GetActiveSceneID();
            if (IsActive) IsActive = false;
            editor_button.gameObject.SetActive(false);

            hinttextdl.Init(SceneMerge.GetActiveSceneID() ,  paths.ToArray());
        }

        /// <summary>
        /// ヒント文を更新.
        /// </summary>
        /// <param name="key"></param>
        public void TextUpdate(string key)
        {
            if (dlflag == DLFlag.OFF) return;

            //// テスト用でヒントのIDを返す処理
            Debug.Log("key-------------->"+key);

            Text = hinttextdl.GetData(key);
        }
    }
}
