/*
 * Runs the pyramid stage-select screen and its paged chart. On Start it makes sure stage 1 is
 * unlocked, then refreshes the stage buttons, the page arrows and the collection entries from
 * PlayerPrefs. After that it releases the camera fade lock and may show an interstitial ad. Back
 * and Next move nowactive between pages and refresh the buttons and arrows again. Home and stage
 * buttons share the istap flag, so only the first press starts the sound-then-fade scene
 * transition.
 */
using System.Collections;
using System.Collections.Generic;
using GameExtention;
using UnityEngine;
using System.Linq;

namespace UI.PyramidSelect
{
    /// <summary>
    /// 年表＆ステージ選択画面管理クラス
    /// </summary>
    public class UIPyramidSelect : MonoBehaviour
    {
        #region 変数

        /// <summary>
        /// Set by the first Home or stage press and never cleared in this class, so later presses
        /// on this screen are ignored.
        /// </summary>
        bool istap;//タッチ制御用

        /// <summary>
        /// Index into pages of the page currently shown. SelectArrowActive reads it to decide which
        /// arrows are visible.
        /// </summary>
        int nowactive;//現在見ている矢印

        [SerializeField]
        List<GameObject> pages = new List<GameObject>();//ページ
        [SerializeField]
        List<GameObject> arrows = new List<GameObject>();//矢印

        [SerializeField]
        List<UIPyramidScene> stages = new List<UIPyramidScene>();//これでステージ数を決める

        List<UIPyramidScene> levels
            = new List<UIPyramidScene>();//ステージボタン格納リスト。総数をとるときはこれを使うとおｋ

        [SerializeField]
        List<GameObject> collections = new List<GameObject>();//年表
        #endregion

        IEnumerator Start()
        {
            // The fade lock is released only after Init has finished all of its frames.
            yield return StartCoroutine(Init());
            CameraFade.IsFadeLock = false;
            if (Singleton<AdInterstitial>.Instance != null)
            {
                Singleton<AdInterstitial>.Instance.StageSelectAdShow();
            }
        }
        #region 初期化系

        IEnumerator Init()
        {
            // Stage 1 must be playable on a first run, so its unlock flag is written only when no
            // value exists. An existing value, even 0, is left unchanged.
            if (!PlayerPrefs.HasKey("ステージ1_解放"))
            {
                PlayerPrefs.SetInt("ステージ1_解放", 1);
            }
            int count = SceneMerge.StageSceneCount();
            // Refreshes count + 1 times, one pass per frame. For example, a count of 10 gives 11
            // passes over 11 frames.
            for (int i = 0; i <= count; i++)
            {
                SceneLabelUpDate();//ラベル
                SelectArrowActive();//年表のボタン
                CollectionActive();//年表の図鑑
                yield return null;
            }
        }

        void SceneLabelUpDate()
        {
            // The range is fixed at indices 0 to 24, so stages needs at least 25 entries. Each
            // pass re-runs Init on every button, but a button is added to levels only the first
            // time.
            for (int i = 0; i <= 24; i++)
            {
                var level = stages[i].GetComponent<UIPyramidScene>();
                level.Init();
                if (!levels.Contains(level)) levels.Add(level);
            }
        }

        void CollectionActive()
        {
            // Each collection entry is only ever switched on here, each from its own flag.
            if (PlayerPrefs.GetInt("コレクション01", 0) == 1) collections[0].SetActive(true);
            if (PlayerPrefs.GetInt("コレクション02", 0) == 1) collections[1].SetActive(true);
            if (PlayerPrefs.GetInt("コレクション03", 0) == 1) collections[2].SetActive(true);
            if (PlayerPrefs.GetInt("コレクション04", 0) == 1) collections[3].SetActive(true);
        }
        #endregion

        #region ボタン処理---------------------------------------------

        /// <summary>
        /// ホームボタン
        /// </summary>
        public void OnHome()
        {
            if (CameraFade.IsActive || istap) return;
            istap = true;
            StartCoroutine(IOnButton("Home"));
        }

        /// <summary>
        /// ステージボタン
        /// </summary>
        public void OnLevelButton(GameObject obj)
        {
            if (CameraFade.IsActive || istap) return;
            istap = true;
            // The pressed object's name is used directly as the scene name for the transition.
            StartCoroutine(IOnButton(obj.name));
        }

        /// <summary>
        /// 年表のページ戻しボタン
        /// </summary>
        public void OnBack()
        {
            // On the first page no page changes; only the refresh below runs.
            if (nowactive != 0)
            {
                pages[nowactive].SetActive(false);
                nowactive--;
                if (nowactive < 0)
                {
                    nowactive = 0;
                }
                pages[nowactive].SetActive(true);
            }
            SceneLabelUpDate();
            SelectArrowActive();
        }

        /// <summary>
        /// 年表のページ送りボタン
        /// </summary>
        public void OnNext()
        {
            // On the last page nothing moves. Otherwise the current page is hidden and the next
            // one is shown.
            if (nowactive != pages.Count - 1)
            {
                pages[nowactive].SetActive(false);
                nowactive++;
                if (nowactive > pages.Count)
                {
                    nowactive = pages.Count - 1;
                }
                pages[nowactive].SetActive(true);
            }
            SceneLabelUpDate();
            SelectArrowActive();
        }

        /// <summary>
        /// 年表のボタンの有効無効設定
        /// </summary>
        void SelectArrowActive()
        {
            // arrows[0] is hidden on the first page and arrows[1] on the last, and both show in
            // between. With a single page the first branch wins, so arrows[1] stays visible.
            if (nowactive == 0)
            {
                arrows[0].SetActive(false);
                arrows[1].SetActive(true);
            }
            else if (nowactive == pages.Count - 1)
            {
                arrows[0].SetActive(true);
                arrows[1].SetActive(false);
            }
            else
            {
                arrows[0].SetActive(true);
                arrows[1].SetActive(true);
            }
        }
        #endregion

        #region コルーチン

        IEnumerator IOnButton(string scenename)
        {
            AudioObject audio = AudioController.Play("item");
            // Waits out the tap sound so it is heard before the fade. The wait is 0.1 seconds when
            // no audio object is returned.
            yield return new WaitForSeconds((audio != null) ? audio.clipLength : 0.1f);
            // Locked for the transition. Start releases the lock only after Init completes.
            CameraFade.IsFadeLock = true;
            yield return CameraFade.Trans(Constans.FadeInterval, scenename);
        }
        #endregion
    }
}
