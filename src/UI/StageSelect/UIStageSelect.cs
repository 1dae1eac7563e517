/*
 * Builds and runs the grid stage-select screen. Start loads sprites if a loader is assigned. Init
 * then seeds stage 1's unlock flag, initializes the stage01 template button, clones it under
 * parent once per further stage (one per frame) and lays out the grid. After that the fade lock is
 * released and an interstitial ad may be shown. Every Home or stage tap passes through
 * OnLevelButton, which sets istap and turns off every button's collider so that only one
 * transition starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameExtention;
using UnityEngine;

namespace UI.StageSelect
{
    public class UIStageSelect : MonoBehaviour
    {
        [SerializeField]
        GameObject parent;
        [SerializeField]
        UISceneLevel stage01;
        [SerializeField]
        SpriteAssetChange spriteloader;

        UIGrid button_grid;

        List<UISceneLevel> levels = new List<UISceneLevel>();

        bool istap;

        void Awake()
        {
            // parent must carry a UIGrid, which Init uses to lay out the cloned buttons.
            this.button_grid = parent.GetComponent<UIGrid>();
        }

        IEnumerator Start()
        {
            if (spriteloader != null)
            {
                spriteloader.SpriteAssetLoad();
            }
            yield return StartCoroutine(Init());
            CameraFade.IsFadeLock = false;
            if (Singleton<AdInterstitial>.Instance != null)
            {
                Singleton<AdInterstitial>.Instance.StageSelectAdShow();
            }
        }

        IEnumerator Init()
        {
            if (!PlayerPrefs.HasKey("ステージ1_解放"))
            {
                PlayerPrefs.SetInt("ステージ1_解放", 1);
            }
            stage01.Init(this);
            levels.Add(stage01);
            int count = SceneMerge.StageSceneCount();
            // Clones cover stages 2 to count - 1. With a count of 10 that makes Stage02 to
            // Stage09, so nine buttons including stage01.
            for (int i = 2; i <= count - 1; i++)
            {
                var level = NGUITools.AddChild(this.parent, stage01.gameObject).GetComponent<UISceneLevel>();
                // The name is set before Init because Init parses the stage number from it.
                level.name = PublicMethod.StringBuild("Stage", i.ToString("d2"));
                level.Init(this);
                if (!levels.Contains(level)) levels.Add(level);
                yield return null;
            }
            // Runs once after all clones exist, so the grid places every button.
            button_grid.Reposition();
            yield return null;
        }

        /// <summary>
        /// ホームボタン
        /// </summary>
        public void OnHome()
        {
            if (CameraFade.IsActive || istap) return;
            this.OnLevelButton();
            StartCoroutine(IOnButton("Home"));
        }

        public void OnLevelButton()
        {
            this.istap = true;
            // Shared by Home and by each UISceneLevel tap, so every button is blocked after the
            // first press.
            levels.ForEach(level => level.IsColl2D = false);
        }

        IEnumerator IOnButton(string scenename)
        {
            AudioObject audio = AudioController.Play("item");
            yield return new WaitForSeconds((audio != null) ? audio.clipLength : 0.1f);
            CameraFade.IsFadeLock = true;
            yield return CameraFade.Trans(Constans.FadeInterval, scenename);
        }
    }
}
