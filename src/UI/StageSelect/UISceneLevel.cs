/*
 * Represents one stage button on the grid stage-select screen. UIStageSelect calls Init with
 * itself as manager. Init derives the stage number from the object name and writes it into every
 * number label. It then uses the saved unlock and clear flags to set the collider, the gray
 * filter, the frame, which label shows and which option objects show. A tap goes through OnScene,
 * which first tells the manager to block all buttons and then plays the tap sound and fades to the
 * stage's scene.
 */
using System.Collections;
using System.Collections.Generic;
using GameExtention;
using UnityEngine;
using System.Linq;

namespace UI.StageSelect
{
    /// <summary>
    /// ステージ選択画面用ボタンクラス
    /// </summary>
    public class UISceneLevel : MonoBehaviour
    {
        [SerializeField]
        UI2DSprite frame;//選択フレーム

        [SerializeField]
        List<UILabel> number_labels;//ステージ数字ラベル

        [SerializeField]
        GameObject grayfilter;//判定不可の時のフィルター

        [SerializeField]
        List<GameObject> options;//星とかのオプション

        UIStageSelect manager;

        Collider2D coll2d;

        public int Number
        {
            get;
            private set;
        }//ステージ番号

        /// <summary>
        /// Reads false and ignores writes while coll2d is null, which lasts until Init has looked
        /// it up.
        /// </summary>
        public bool IsColl2D
        {
            get { return coll2d != null && coll2d.enabled; }
            set { if (coll2d != null) coll2d.enabled = value; }
        }//操作判定

        /// <summary>
        /// ・当たり判定
        /// ・グレーフィルター
        /// ・選択上の枠
        /// を管理する
        /// </summary>
        public bool IsButton
        {
            get { return IsColl2D; }
            set
            {
                this.IsColl2D = value;
                this.grayfilter.SetActive(!value);
                // Follows the collider state actually in effect, so without a collider the frame
                // stays off even when value is true.
                frame.enabled = IsColl2D;
            }
        }

        bool istap;

        GameObject cache_gameobj;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(UIStageSelect _manager)
        {
            this.manager = _manager;
            cache_gameobj = gameObject;
            if (coll2d == null) coll2d = cache_gameobj.GetComponent<Collider2D>();
            int stagenumber = 0;
            // Removing "Stage" and parsing the rest gives the number, so "Stage07" gives 7. An
            // unparseable name leaves 0, and OnScene then never acts.
            string s = cache_gameobj.name.Replace("Stage", string.Empty);
            int.TryParse(s, out stagenumber);
            this.Number = stagenumber;
            number_labels.ForEach(number_label =>
            {
                number_label.text = this.Number.ToString();
            });
            string unlockstrkey = PublicMethod.StringBuild("ステージ", this.Number, "_解放");
            bool isunlocked = PlayerPrefs.GetInt(unlockstrkey, 0) == 1;
            this.IsButton = isunlocked;
            string clearstrkey = PublicMethod.StringBuild("ステージ", this.Number, "_クリア");
            bool isclear = PlayerPrefs.GetInt(clearstrkey, 0) == 1;

            // The label named NumberLabel shows only when the stage is unlocked. The first label
            // with any other name shows only when it is locked.
            number_labels.Where(number_label => number_label.name != "NumberLabel").FirstOrDefault().SetActive(!isunlocked);
            number_labels.Where(number_label => number_label.name == "NumberLabel").FirstOrDefault().SetActive(isunlocked);

            // A cleared stage shows only the option named Clear. Any other stage shows every
            // option except Clear.
            if (isclear)
            {
                options.ForEach(option =>
                {
                    option.SetActive(option.name == "Clear");
                });
            }
            else
            {
                options.ForEach(option =>
                {
                    option.SetActive(option.name != "Clear");
                });
            }
        }

        /// <summary>
        /// ステージ選択時
        /// </summary>
        public void OnScene()
        {
            // Acts only when Number is at least 1, no fade is running and this button has not
            // already been tapped.
            if (Number >= 1 && !CameraFade.IsActive && !istap)
            {
                istap = true;
                // Called before the coroutine starts, so the manager turns off every button's
                // collider at once.
                this.manager.OnLevelButton();
                // Pads the number to two digits, so stage 7 loads the scene Stage07.
                string scenename = PublicMethod.StringBuild("Stage", Number.ToString("d2"));
                StartCoroutine(OnButton(scenename));
            }
        }

        IEnumerator OnButton(string scenename, IEnumerator ienumerator = null)
        {
            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.RectangleHide(string.Empty);
            }
            AudioObject audio = AudioController.Play("item");
            // Lets the tap sound finish before the fade, falling back to 0.1 seconds when no audio
            // object is returned.
            yield return new WaitForSeconds((audio != null) ? audio.clipLength : 0.1f);
            CameraFade.IsFadeLock = true;
            yield return CameraFade.Trans(Constans.FadeInterval, scenename);
        }
    }
}
