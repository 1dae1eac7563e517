/*
 * Drives the conversation window. It loads a sequence of lines for a level tag and a call tag from
 * a TextDataAsset and plays it as a coroutine, optionally typing each line one character at a
 * time. Callers start a sequence through OnShow, OnEventShow or OnGameOutShow. Each of these first
 * stops any running sequence through the private StopCoroutine and stores the new one in
 * nowmethod, so one sequence runs at a time. For each line the loop calls OnTextWindowSetting,
 * runs the start hooks, shows the text and then waits on IsWait. OnSend, OnNonSend and OnWaitEnd
 * feed button input back through the IsSend, IsWait, dragover and IsTalkCount state that the loops
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using EscapeSystem;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace UI
{
    public class UITextWindow : MonoBehaviour, IUIObject
    {
        #region Inspecter用変数
        /// <summary>
        /// トークウィンドウのBody
        /// </summary>
        [SerializeField]
        private GameObject body;

        /// <summary>
        /// 名前表示用のネームプレート
        /// </summary>
        [SerializeField]
        private UITextWindowNamePlate nameplate;

        /// <summary>
        /// テキストラベル
        /// </summary>
        [SerializeField]
        private UITextWindowLabel windowlabel;

        /// <summary>
        /// テキストデータが入っているアセット
        /// </summary>
        [SerializeField]
        private TextDataAsset textasset;

        /// <summary>
        /// キャラクター表示
        /// </summary>
        [SerializeField]
        private UITextWindowChara chara;

        /// <summary>
        /// テキスト送りボタン
        /// </summary>
        [SerializeField]
        private Collider2D sendbutton;
        #endregion Inspecter変数終り

        /// <summary>
        /// テキストウィンドウのデータ取得
        /// </summary>
        public TextWindowSetting OnTextWindowSetting;

        /// <summary>
        /// Set by Init and used for the toolbar and the upper-screen check. The playback loops
        /// dereference it, so Init must receive a manager before any sequence is shown.
        /// </summary>
        BaseGameManager manager;

        /// <summary>
        /// Becomes true once a line is fully shown. The loops wait until OnSend or OnWaitEnd sets
        /// it back to false.
        /// </summary>
        public bool IsWait { get; private set; }//ボタンを押した時に

        /// <summary>
        /// Body(テキスト以外含む)が表示中か
        /// </summary>
        public bool IsActive
        {
            get
            {
                return body.activeSelf;
            }
            // Hiding the body also turns off every character display.
            set { body.SetActive(value); if (!value) chara.AllDisable(); }
        }
        /// <summary>
        /// テキストウィンドウが使用中かどうか
        /// </summary>
        public bool IsWindow
        {
            get
            {
                // The text label's parent object is looked up on first use and cached in window.
                if (window == null) window = windowlabel.transform.parent.gameObject;
                return window.activeSelf;
            }
            set
            {
                if (window == null) window = windowlabel.transform.parent.gameObject;
                window.SetActive(value);
                // Closing the inner window clears both labels and hides the characters, so a later
                // open starts blank.
                if (!value)
                {
                    windowlabel.Label = string.Empty;
                    nameplate.Label = string.Empty;
                    chara.AllDisable();
                }
            }
        }
        GameObject window;

        /// <summary>
        /// 決定ボタンの表示
        /// </summary>
        public bool IsSendButton
        {
            get { return sendbutton.gameObject.activeSelf; }
            set { sendbutton.gameObject.SetActive(value); }
        }

        /// <summary>
        /// 決定ボタンの操作判定
        /// </summary>
        public bool IsSendButtonColl
        {
            get { return sendbutton.enabled; }
            set { sendbutton.enabled = value; }
        }

        /// <summary>
        /// Per-character delay in seconds for the current line, where -1 means the whole line is
        /// shown at once. TextWindowSetting sets it for each line and the loops reset it to -1 once
        /// a line is complete. That reset is what switches OnSend from skipping the typing to
        /// advancing to the next line.
        /// </summary>
        float sendspeed;//一文字毎に文字を表示する場合に利用

        /// <summary>
        /// テキストの送りをスキップする
        /// </summary>
        public bool IsSend { get; private set; }

        /// <summary>
        /// The single running playback coroutine, or null when none is running.
        /// </summary>
        IEnumerator nowmethod;

        /// <summary>
        /// Textデータを再使用することになったときようにinspecterから剥がせる
        /// </summary>
        public TextDataAsset GetData { get { return textasset; } }

        /// <summary>
        /// テキスト送りをロックする
        /// ロックを外す時はfalse
        /// 再びテキストを使用する場合もfalse
        /// </summary>
        public bool IsLock { get; set; }//ボタン制御系

        /// <summary>
        /// Tags of the last requested sequence. The show methods return null and do nothing when
        /// called with a pair equal to these fields.
        /// </summary>
        string cache_leveltag;
        string cache_calltag;

        public bool IsSendShow { get; set; }

        /// <summary>
        /// Lines still expected. It starts at the sequence's line count and is decremented by each
        /// OnSend that advances.
        /// </summary>
        public int IsTalkCount { get; private set; }

        #region テキスト送り制御-------------------------------------------

        public void Init(BaseGameManager manager)
        {
            // A null argument keeps the manager that was already set.
            if (manager != null) this.manager = manager;
            if (IsActive)
            {
                StopCoroutine();
                IsActive = false;
            }
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            // Installs the default per-line handler. Callers can replace OnTextWindowSetting after
            // Init.
            OnTextWindowSetting = TextWindowSetting;
        }

        public Coroutine OnShow(string leveltag, string calltag)
        {
            // A request matching the cached pair is ignored and null is returned. The other show
            // methods use the same check.
            if (cache_leveltag == leveltag && cache_calltag == calltag) return null;
            cache_leveltag = leveltag;
            cache_calltag = calltag;
            StopCoroutine();
            // StopCoroutine above always leaves nowmethod null, so a new sequence is always
            // created here. It runs with auto off, the send button shown after each line and no
            // extra wait.
            if (nowmethod == null)
                nowmethod = ISendText(false, leveltag, calltag, true, -1);
            return StartCoroutine(nowmethod);
        }
        /// <summary>
        /// Same as the first overload, except the caller decides whether the send button reappears
        /// after each line.
        /// </summary>
        public Coroutine OnShow(string leveltag, string calltag, bool issendbutton)
        {
            if (cache_leveltag == leveltag && cache_calltag == calltag) return null;
            cache_leveltag = leveltag;
            cache_calltag = calltag;
            StopCoroutine();
            if (nowmethod == null)
                nowmethod = ISendText(false, leveltag, calltag, issendbutton, -1);
            return StartCoroutine(nowmethod);
        }
        /// <summary>
        /// waittime adds a pause in seconds after each line is shown. A value of zero or less adds
        /// none.
        /// </summary>
        public Coroutine OnShow(string leveltag, string calltag, float waittime)
        {
            if (cache_leveltag == leveltag && cache_calltag == calltag) return null;
            cache_leveltag = leveltag;
            cache_calltag = calltag;
            StopCoroutine();
            if (nowmethod == null)
                nowmethod = ISendText(false, leveltag, calltag, true, waittime);
            return StartCoroutine(nowmethod);
        }
        /// <summary>
        /// With isauto set, lines play without waiting for taps, the send button never shows, and
        /// the window does not close at the end.
        /// </summary>
        public Coroutine OnShow(bool isauto, string leveltag, string calltag)
        {
            if (cache_leveltag == leveltag && cache_calltag == calltag) return null;
            cache_leveltag = leveltag;
            cache_calltag = calltag;
            StopCoroutine();
            if (nowmethod == null)
                nowmethod = ISendText(isauto, leveltag, calltag, true, -1);
            return StartCoroutine(nowmethod);
        }
        /// <summary>
        /// ゲーム中の管理のための通常よりもwindowが設定してある先に表示下たまま維持するもの
        /// </summary>
        public Coroutine OnGameOutShow(string leveltag, string calltag)
        {
            if (cache_leveltag == leveltag && cache_calltag == calltag) return null;
            cache_leveltag = leveltag;
            cache_calltag = calltag;
            StopCoroutine();
            // Plays through IGameOutSendText, which leaves the bottom toolbar alone and reopens
            // the inner window for each line.
            if (nowmethod == null)
                nowmethod = IGameOutSendText(leveltag, calltag);
            return StartCoroutine(nowmethod);
        }
        /// <summary>
        /// Parameterless overload, separate from the MonoBehaviour.StopCoroutine(IEnumerator)
        /// called inside it. It stops and hides any running sequence. In every case it then hides
        /// and disables the send button, clears any pending skip and shows the bottom toolbar
        /// again.
        /// </summary>
        void StopCoroutine()
        {
            if (nowmethod != null)
            {
                StopCoroutine(nowmethod);
                nowmethod = null;
                IsActive = false;
            }
            IsSendButtonColl = false;
            IsSendButton = false;
            IsSend = false;
            if (manager != null)
            {
                manager.GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, true);
            }
        }

        /// <summary>
        /// Main playback loop. For each line it calls the settings callback and the start hooks,
        /// then types the text or shows it whole. It then sets IsWait, lets one frame pass,
        /// restores the send button, applies the optional wait and runs the end hooks. Outside auto
        /// mode it then waits for a tap and clears the label.
        /// </summary>
        IEnumerator ISendText(bool isauto, string leveltag, string calltag, bool issendbutton, float waittime)
        {
            // The cached tags are cleared at once, so the same pair can be requested again while
            // this sequence plays.
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            TextDataAsset.TextData textdatas = textasset.GetTextData(leveltag, calltag);
            // A missing entry logs a warning and ends without opening the window.
            if (textdatas == null)
            {
                Debug.LogWarning("テキストデータがありません！！\n[" + leveltag + "]の[" + calltag + "]");
                yield break;
            }

            IsTalkCount = textdatas.dataobjs.Count;

            if (!IsActive) IsActive = true;

            // While the upper screen is up, the toolbar is left as it is and the send button is
            // neither shown nor enabled below.
            if (!manager.GetUpScreen.IsUp)
            {
                manager.GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, false);
            }

            if (textdatas.start.action != null) textdatas.start.action();
            // A sequence-level start coroutine runs to completion before any line is shown.
            if (textdatas.start.ienumerator != null) yield return StartCoroutine(textdatas.start.ienumerator);
            for (int i = 0; i < textdatas.dataobjs.Count; i++)
            {
                TextDataAsset.DataObj textdata = textdatas.dataobjs[i];
                if (OnTextWindowSetting != null) OnTextWindowSetting(textdata);
                if (textdata.start.action != null) textdata.start.action();
                if (textdata.start.ienumerator != null) yield return StartCoroutine(textdata.start.ienumerator);
                if (sendspeed > 0)
                {
                    if (!manager.GetUpScreen.IsUp && !isauto)
                    {
                        IsSendButton = true;
                    }
                    // Auto mode keeps the previous line until the next one starts typing.
                    windowlabel.Label = string.Empty;
                    // Adds one character every sendspeed seconds. For example, 20 characters at
                    // 0.05 take about one second.
                    for (int cl = 0; cl < textdata.text.Length; cl++)
                    {
                        string charstr = textdata.text[cl].ToString();
                        windowlabel.Label += charstr;
                        yield return new WaitForSeconds(sendspeed);
                        // Checked after each wait, so a skip requested through OnSend fills in the
                        // whole line at the next step.
                        if (IsSend)
                        {
                            IsSend = false;
                            windowlabel.Label = textdata.text;
                            break;
                        }
                    }
                }
                else
                {
                    windowlabel.Label = textdata.text;
                }
                IsWait = true;
                // The line is complete, so sendspeed drops to -1. A tap now reaches the advancing
                // branch of OnSend until the next line's settings restore the speed.
                sendspeed = -1;
                // One frame passes before the send button collider is enabled again, since OnSend
                // disabled it when it skipped the typing.
                yield return null;
                if (!manager.GetUpScreen.IsUp && !isauto)
                {
                    IsSendButtonColl = true;
                }
                if (issendbutton && !manager.GetUpScreen.IsUp && !isauto)
                {
                    IsSendButton = true;
                }
                if (waittime > 0) yield return new WaitForSeconds(waittime);
                if (textdata.end.action != null) textdata.end.action();
                if (textdata.end.ienumerator != null) yield return StartCoroutine(textdata.end.ienumerator);
                if (!isauto)
                {
                    // Blocks until OnSend or OnWaitEnd clears IsWait. Auto mode skips this wait
                    // and moves straight to the next line.
                    yield return new WaitWhile(() => IsWait);
                    windowlabel.Label = string.Empty;
                }
            }
            // An IsLock set by a caller keeps the bottom toolbar hidden for this one sequence. The
            // lock is cleared afterwards either way.
            if (!IsLock) manager.GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, true);
            IsLock = false;
            // In auto mode the sequence's end hooks do not run and the window stays open showing
            // the last line.
            if (!isauto)
            {
                if (textdatas.end.action != null) textdatas.end.action();
                if (textdatas.end.ienumerator != null) yield return StartCoroutine(textdatas.end.ienumerator);
                cache_leveltag = string.Empty;
                cache_calltag = string.Empty;
                IsActive = false;
            }
        }

        public Coroutine OnEventShow(string leveltag, string calltag)
        {
            if (cache_leveltag == leveltag && cache_calltag == calltag) return null;
            cache_leveltag = leveltag;
            cache_calltag = calltag;
            StopCoroutine();
            if (nowmethod == null)
                nowmethod = IEventSendText(leveltag, calltag);
            return StartCoroutine(nowmethod);
        }
        /// <summary>
        /// Event variant with no auto mode. The toolbar is always hidden and the send button is
        /// always enabled after each line. The label is not cleared before typing because the
        /// previous line's text is cleared right after its tap.
        /// </summary>
        IEnumerator IEventSendText(string leveltag, string calltag)
        {
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            TextDataAsset.TextData textdatas = textasset.GetTextData(leveltag, calltag);
            if (textdatas == null)
            {
                Debug.LogWarning("テキストデータがありません！！\n[" + leveltag + "]の[" + calltag + "]");
                yield break;
            }
            IsTalkCount = textdatas.dataobjs.Count;

            if (!IsActive) IsActive = true;

            manager.GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, false);

            if (textdatas.start.action != null) textdatas.start.action();
            if (textdatas.start.ienumerator != null) yield return StartCoroutine(textdatas.start.ienumerator);
            for (int i = 0; i < textdatas.dataobjs.Count; i++)
            {
                TextDataAsset.DataObj textdata = textdatas.dataobjs[i];
                if (OnTextWindowSetting != null) OnTextWindowSetting(textdata);
                if (textdata.start.action != null) textdata.start.action();
                if (textdata.start.ienumerator != null) yield return StartCoroutine(textdata.start.ienumerator);
                if (sendspeed > 0)
                {
                    if (!manager.GetUpScreen.IsUp)
                    {
                        IsSendButton = true;
                    }
                    for (int cl = 0; cl < textdata.text.Length; cl++)
                    {
                        string charstr = textdata.text[cl].ToString();
                        windowlabel.Label += charstr;
                        yield return new WaitForSeconds(sendspeed);
                        if (IsSend)
                        {
                            IsSend = false;
                            windowlabel.Label = textdata.text;
                            break;
                        }
                    }
                }
                else
                {
                    windowlabel.Label = textdata.text;
                }
                IsWait = true;
                sendspeed = -1;
                yield return null;
                IsSendButtonColl = true;
                IsSendButton = true;
                if (textdata.end.action != null) textdata.end.action();
                if (textdata.end.ienumerator != null) yield return StartCoroutine(textdata.end.ienumerator);
                yield return new WaitWhile(() => IsWait);
                windowlabel.Label = string.Empty;
            }
            if (!IsLock) manager.GetUIManager.ToolBar.IsToolBarActive(ToolBarType.Bottom, true);
            IsLock = false;
            if (textdatas.end.action != null) textdatas.end.action();
            if (textdatas.end.ienumerator != null) yield return StartCoroutine(textdatas.end.ienumerator);
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            IsActive = false;
        }
        /// <summary>
        /// Variant that reopens the inner window for each line and never hides the bottom toolbar.
        /// It runs each line's end hooks only after the tap rather than before it.
        /// </summary>
        IEnumerator IGameOutSendText(string leveltag, string calltag)
        {
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            TextDataAsset.TextData textdatas = textasset.GetTextData(leveltag, calltag);
            if (textdatas == null)
            {
                Debug.LogWarning("テキストデータがありません！！\n[" + leveltag + "]の[" + calltag + "]");
                yield break;
            }
            IsTalkCount = textdatas.dataobjs.Count;

            if (!IsActive) IsActive = true;

            if (textdatas.start.action != null) textdatas.start.action();
            if (textdatas.start.ienumerator != null) yield return StartCoroutine(textdatas.start.ienumerator);
            for (int i = 0; i < textdatas.dataobjs.Count; i++)
            {
                // Reopens the inner window if it was closed, so each line is visible.
                if (!IsWindow) IsWindow = true;
                TextDataAsset.DataObj textdata = textdatas.dataobjs[i];
                if (OnTextWindowSetting != null) OnTextWindowSetting(textdata);
                if (textdata.start.action != null) textdata.start.action();
                if (textdata.start.ienumerator != null) yield return StartCoroutine(textdata.start.ienumerator);
                if (sendspeed > 0)
                {
                    IsSendButton = true;
                    for (int cl = 0; cl < textdata.text.Length; cl++)
                    {
                        string charstr = textdata.text[cl].ToString();
                        windowlabel.Label += charstr;
                        yield return new WaitForSeconds(sendspeed);
                        if (IsSend)
                        {
                            IsSend = false;
                            windowlabel.Label = textdata.text;
                            break;
                        }
                    }
                }
                else
                {
                    windowlabel.Label = textdata.text;
                }
                IsWait = true;
                sendspeed = -1;
                yield return null;
                IsSendButtonColl = true;
                IsSendButton = true;
                yield return new WaitWhile(() => IsWait);
                if (textdata.end.action != null) textdata.end.action();
                if (textdata.end.ienumerator != null) yield return StartCoroutine(textdata.end.ienumerator);
                windowlabel.Label = string.Empty;
            }
            IsLock = false;
            if (textdatas.end.action != null) textdatas.end.action();
            if (textdatas.end.ienumerator != null) yield return StartCoroutine(textdatas.end.ienumerator);
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            IsActive = false;
        }

        /// <summary>
        /// Set by OnNonSend so that the next OnSend does nothing. That OnSend then clears it.
        /// </summary>
        bool dragover;

        /// <summary>
        /// 次のテキストへ
        /// ボタン押下とかで利用
        /// </summary>
        public void OnSend()
        {
            if (dragover)
            {
                dragover = false;
                return;
            }
            // While a line is typing, a tap only asks the loop to finish the line. It also
            // disables the button collider until the loop enables it again.
            if (sendspeed > 0)
            {
                IsSendButtonColl = false;
                IsSend = true;
            }
            else
            {
                // Otherwise the tap advances. For example, with 3 lines the third tap brings the
                // count to 0 and hides the body.
                IsTalkCount = IsTalkCount - 1;
                IsWait = false;
                IsSendButton = false;
                Debug.Log(IsTalkCount);
                if (IsTalkCount <= 0)
                {
                    IsActive = false;
                }
            }
        }

        /// <summary>
        /// Releases a waiting loop without changing IsTalkCount or the send button.
        /// </summary>
        public void OnWaitEnd()
        {
            IsWait = false;
        }

        public void OnNonSend()
        {
            dragover = true;
        }

        #endregion

        public void OnClose()
        {
            // Clearing the cached tags lets the same sequence be shown again after closing.
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            StopCoroutine();
            IsActive = false;
        }

        /// <summary>
        /// Performs the same steps as OnClose.
        /// </summary>
        public void OnGameOutClose()
        {
            cache_leveltag = string.Empty;
            cache_calltag = string.Empty;
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            StopCoroutine();
            IsActive = false;
        }

        /// <summary>
        /// Hides the body only. Unlike OnClose, it does not stop the running sequence.
        /// </summary>
        public void HideTextwindow()
        {
            windowlabel.Label = string.Empty;
            nameplate.Label = string.Empty;
            IsActive = false;
        }

        #region テキスト送り毎のアクション登録---------------------------------------------------------

        /// <summary>
        /// Default OnTextWindowSetting handler, run before each line.
        /// </summary>
        void TextWindowSetting(TextDataAsset.DataObj dataobj)
        {
            // An empty character tag hides every character. Otherwise chara.Show receives the
            // asset and the line's data.
            if (string.IsNullOrEmpty(dataobj.charatag))
            {
                chara.AllDisable();
            }
            else
            {
                chara.Show(textasset, dataobj);
            }
            // An empty name hides the name plate. Otherwise the plate is shown with the name.
            if (string.IsNullOrEmpty(dataobj.charaname))
            {
                nameplate.IsActive = false;
            }
            else
            {
                nameplate.IsActive = true;
                nameplate.Label = dataobj.charaname;
            }
            // A positive speed turns on character-by-character typing for this line. Zero or less
            // shows the line whole.
            if (dataobj.sendspeed > 0)
            {
                sendspeed = dataobj.sendspeed;
            }
            else
            {
                sendspeed = -1;
            }
        }
        #endregion Action群終り
    }
}
