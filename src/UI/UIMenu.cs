/*
 * In-game menu panel that routes its buttons to callbacks supplied by UIManager. Init shows the
 * stage object for the current scene, starts the hint view and queues request parameters for the
 * hint web view. OnMenu opens the panel, turns on collider flags, hides an open text window and
 * swaps the banner ads for a rectangle ad. OnBack reverses these steps and restores the text
 * window if it was open. Every handler except OnHintClose returns early while CameraFade is
 * active.
 */
using System.Collections.Generic;
using UnityEngine;
using GameExtention;

namespace UI
{
    public class UIMenu : MonoBehaviour , IUIObject
    {
        [SerializeField]
        GameObject body = null;
        [SerializeField]
        Button button;
        [SerializeField]
        UILabel hintlabel = null;
        [SerializeField]
        UILabel infolabel = null;
        [SerializeField]
        UILabel stagenumber_label = null;
        [SerializeField]
        UIHintView hintview = null;
        [SerializeField]
        NGUIWebview hintwebview = null;
        [SerializeField]
        List<string> dltextpaths = null;
        [SerializeField]
        GameObject hintclose = null;
        [SerializeField]
        List<GameObject> stages = new List<GameObject>();

        BaseGameManager manager = null;
        /// <summary>
        /// Scene ids count from 1 here: Init indexes stages with stageid - 1, so scene 1 activates
        /// the first entry.
        /// </summary>
        int stageid = 1;
        bool istap = false;
        string hinttag = null;
        string answertag = null;
        /// <summary>
        /// Records whether OnMenu hid the text window, so OnBack knows whether to show it again.
        /// </summary>
        bool istextwindow = false;

        public bool IsActive { get => body != null && body.activeSelf; set { if(body != null) body.SetActive(value); } }
        public bool IsAnswewr { get; private set; }

        public void Init(BaseGameManager _manager)
        {
            manager = _manager;
            if (IsActive) IsActive = false;
            IsAnswewr = false;
            stageid = SceneMerge.GetActiveSceneID();
            hinttag = PublicMethod.StringBuild("hint");
            answertag = PublicMethod.StringBuild("answer");
            stages[stageid - 1].SetActive(true);

            if (hintview != null)
                hintview.Init(dltextpaths.ToArray());

            if (hintwebview != null)
            {
                // Four key and value pairs are queued before the web view's Init: platform, scene
                // id, whether ads are on, and answer set to on.
                hintwebview.getdatas.Add(new NGUIWebview.GetDataObj(new ActTransmission.GetData("os" , "android")));
                hintwebview.getdatas.Add(new NGUIWebview.GetDataObj(new ActTransmission.GetData("stage" ,SceneMerge.GetActiveSceneID())));
                hintwebview.getdatas.Add(new NGUIWebview.GetDataObj(new ActTransmission.GetData("adenable" , !AdManager.IsAd ? "adoff" : "adon")));
                hintwebview.getdatas.Add(new NGUIWebview.GetDataObj(new ActTransmission.GetData("answer" , "on")));
                hintwebview.Init();
            }
        }

        public void TextUpDate()
        {
        }

        /// <summary>
        ///　メニュー画面
        /// </summary>
        public void OnMenu()
        {
            if (CameraFade.IsActive) return;

            IsActive = true;
            // IsColl is turned on for the background, and for the upper screen only when it is
            // raised. OnBack turns them off again.
            manager.GetBgObj.IsColl = true;
            if (manager.GetUpScreen.IsUp)
                manager.GetUpScreen.IsColl = true;
            manager.GetCameraCon.MenuActive(true);

            if (manager.GetUIManager.GetTextWindow.IsActive)
            {
                istextwindow = true;
                manager.GetUIManager.GetTextWindow.IsActive = false;
            }
            else
            {
                istextwindow = false;
            }

            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.RectangleShow("レクタングル");
                Singleton<AdManager>.Instance.BannerHide("");
            }
        }

        public void OnBack()
        {
            if (CameraFade.IsActive) return;

            // Back has two modes: with the hint web view showing it only closes that view through
            // OnHintClose, which brings the rectangle ad back, leaving the menu open.
            if (!hintwebview.ViewStat)
            {
                IsActive = false;
                // The background's flag is cleared only when the upper screen is down. When the
                // upper screen is up, only its own flag is cleared.
                if (!manager.GetUpScreen.IsUp)
                    manager.GetBgObj.IsColl = false;
                if (manager.GetUpScreen.IsUp)
                    manager.GetUpScreen.IsColl = false;
                manager.GetCameraCon.MenuActive(false);
                // button.back holds the callback from SetBackEvent, which UIManager uses to show
                // the tool bars again.
                if (button.back != null)
                    button.back.EventExecute();

                if (istextwindow)
                {
                    manager.GetUIManager.GetTextWindow.IsActive = true;
                    // A restored text window also brings back the hidden state of the arrows and
                    // the back arrow.
                    manager.GetUIManager.ToolBar.Bottombar.IsArrowActive(UIBottombar.ArrowType.All, false);
                    manager.GetUIManager.ToolBar.Bottombar.IsBackActive(false);
                }

                if (Singleton<AdManager>.Instance != null)
                {
                    Singleton<AdManager>.Instance.BannerShow("上段バナー");
                    Singleton<AdManager>.Instance.BannerShow("下段バナー");
                    Singleton<AdManager>.Instance.RectangleHide("レクタングル");
                }
            }
            else
            {
                OnHintClose();
            }
        }

        public void OnHome()
        {
            // Home and Select share istap, and nothing in this class clears it, so after either
            // one runs, neither runs again.
            if (CameraFade.IsActive || istap) return;

            istap = true;
            if (button.home != null)
                button.home.EventExecute();
        }

        public void OnSelect()
        {
            if (CameraFade.IsActive || istap) return;

            istap = true;
            if (button.stageselect != null)
                button.stageselect.EventExecute();
        }

        public void OnMail()
        {
            if (CameraFade.IsActive) return;

            if (button.mail != null)
                button.mail.EventExecute();
        }

        public void OnHint()
        {
            if (CameraFade.IsActive) return;

            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.RectangleHide("レクタングル");
            }

            // The hint close control appears together with the web view. OnHintClose hides both
            // and brings back the rectangle ad that OnHint removed.
            hintclose.SetActive(true);
            hintwebview.Show();

            if (button.hint != null)
                button.hint.EventExecute();
        }

        public void OnHintClose()
        {
            hintwebview.Hide();
            hintclose.SetActive(false);

            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.RectangleShow("レクタングル");
            }
        }

        public void OnAnswer()
        {
            if (CameraFade.IsActive) return;

            // Only Init resets this flag. The answer button is hidden with iscolor false before
            // its event runs.
            IsAnswewr = true;
            if (button.answer != null)
            {
                button.answer.SetActive(false, false);
                button.answer.EventExecute();
            }
        }

        public void SetBackEvent(EventDelegate.Callback callback)
        {
            if (button.back != null)
                button.back.SetEvent(callback);
        }

        public void SetHomeEvent(EventDelegate.Callback callback)
        {
            if (button.home != null)
                button.home.SetEvent(callback);
        }

        public void SetSelectEvent(EventDelegate.Callback callback)
        {
            if (button.stageselect != null)
                button.stageselect.SetEvent(callback);
        }

        public void SetHintEvent(EventDelegate.Callback callback)
        {
            if (button.hint != null)
                button.hint.SetEvent(callback);
        }

        public void SetAnswerEvent(EventDelegate.Callback callback)
        {
            if (button.answer != null)
                button.answer.SetEvent(callback);
        }

        public void SetMailEvent(EventDelegate.Callback callback)
        {
            if (button.mail != null)
                button.mail.SetEvent(callback);
        }

        /// <summary>
        /// Holds the six menu buttons, and every use in this class checks a button for null before
        /// touching it.
        /// </summary>
        [System.Serializable]
        struct Button
        {
            public ButtonObj home;
            public ButtonObj stageselect;
            public ButtonObj back;
            public ButtonObj hint;
            public ButtonObj answer;
            public ButtonObj mail;
        }
    }
}
