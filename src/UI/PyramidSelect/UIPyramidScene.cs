/*
 * Sets one pyramid stage-select button from saved progress. Init reads the stage number from the
 * object name. It then looks up that stage's unlock and clear flags in PlayerPrefs: an unlocked
 * stage gets its collider on and its gray cover hidden, and a cleared stage shows the clear
 * marker.
 */
using UnityEngine;


namespace UI.PyramidSelect
{
    /// <summary>
    /// 
    /// ピラミッド型のステージボタン用クラス
    /// 構造をきりかえることも視野にいれて
    /// あえて継承はしない
    /// 
    /// </summary>
    public class UIPyramidScene : MonoBehaviour
    {
        #region 変数
        /// <summary>
        /// Visible only while the button cannot be operated, because IsButton always sets it to the
        /// opposite of the collider state.
        /// </summary>
        [SerializeField]
        GameObject gray;//判定可能な時に非表示になるよう裏に用意してあるｇ

        [SerializeField]
        GameObject clear;//クリアしているときに表示

        Collider2D coll;

        public int Number
        {
            get;
            private set;
        }//ステージ番号

        /// <summary>
        /// Reads false and ignores writes while coll is null, so it only takes effect after Init
        /// has looked up the Collider2D.
        /// </summary>
        public bool IsColl2D
        {
            get { return coll != null && coll.enabled; }
            set { if (coll != null) coll.enabled = value; }
        }//操作判定

        public bool IsButton
        {
            get { return IsColl2D; }
            set
            {
                this.IsColl2D = value;
                this.gray.SetActive(!value);
            }
        }

        bool istap;

        GameObject cache_obj;
        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            cache_obj = gameObject;
            if (coll == null) coll = cache_obj.GetComponent<Collider2D>();
            int stagenumber = 0;
            // Every "Stage" is removed from the name and the rest is parsed, so "Stage12" gives
            // 12. A name that does not parse leaves Number at 0.
            string s = cache_obj.name.Replace("Stage", string.Empty);
            int.TryParse(s, out stagenumber);
            this.Number = stagenumber;
            string unlockstrkey = PublicMethod.StringBuild("ステージ", this.Number, "_解放");
            // A flag counts only when it is stored as exactly 1, and a missing key reads as 0,
            // which means locked.
            bool isunlocked = PlayerPrefs.GetInt(unlockstrkey, 0) == 1;
            this.IsButton = isunlocked;
            string clearstrkey = PublicMethod.StringBuild("ステージ", this.Number, "_クリア");
            bool isclear = PlayerPrefs.GetInt(clearstrkey, 0) == 1;
            clear.SetActive(isclear);
        }
    }
}
