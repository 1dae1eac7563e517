using UnityEngine;

namespace UI.TextWindowExtention.Option
{
    /// <summary>
    /// テキストウィンドウの部品(本文ラベル・ネームプレート)
    /// </summary>
    public class UITextWindowOption : MonoBehaviour
    {
        [SerializeField]
        UILabel label = null;

        /// <summary>
        /// 表示中の文字列
        /// </summary>
        public string Label
        {
            get { return label.text; }
            set { label.text = value; }
        }

        /// <summary>
        /// Shows or hides this part's own GameObject.
        /// </summary>
        public bool IsActive
        {
            set { gameObject.SetActive(value); }
        }
    }
}
