/*
 * Steps through the opening pages with alpha tweens. EventStart hooks PageTweenFinish to every
 * page and fades in the first one, and a finished fade-in shows the next button. OnNext fades the
 * page out and advances pagecount; the finished fade-out then either fades in the following page
 * or, after the last, records the opening as seen and fades to Stage01. OnSkip jumps straight to
 * that scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// オープニングアワプロ
/// </summary>
public class UIOpening : MonoBehaviour
{
    /// <summary>
    /// 本体
    /// </summary>
    [SerializeField]
    private GameObject body;

    /// <summary>
    /// ネクストボタン
    /// </summary>
    [SerializeField]
    private GameObject nextbutton;

    /// <summary>
    /// スキップボタン
    /// </summary>
    [SerializeField]
    private GameObject skipbutton;

    /// <summary>
    /// ページリスト
    /// </summary>
    [SerializeField]
    private List<TweenAlpha> pages;

    /// <summary>
    /// ページ数
    /// </summary>
    private int pagecount = 0;

    /// <summary>
    /// 正順再生か？
    /// </summary>
    private bool isforward = false;

    /// <summary>
    /// タップアクティブ状態管理用
    /// </summary>
    public bool IsActive
    {
        get { return this.body.activeSelf; }
        set { this.body.SetActive(value); }
    }

    /// <summary>
    /// リストのページコールバック
    /// </summary>
    public void EventStart()
    {
        // The skip button appears, after a two-second delay, only once the key has been set to 1
        // at the end of a full viewing; OnSkip does not set it.
        if (PlayerPrefs.GetInt("オープニング見た", 0) == 1)
        {
            StartCoroutine(ISkipButton());
        }

        for (int i = 0; i < this.pages.Count; ++i)
        {
            this.pages[i].SetOnFinished(PageTweenFinish);
        }
        this.isforward = true;
        this.pages[this.pagecount].PlayForward();
    }

    private IEnumerator ISkipButton()
    {
        yield return new WaitForSeconds(2.0f);

        this.skipbutton.SetActive(true);
    }

    /// <summary>
    /// アルファページの再生終了後の挙動
    /// </summary>
    public void PageTweenFinish()
    {
        // pagecount has already been advanced by OnNext, so with three pages the fade-out of page
        // 2 arrives with pagecount 3, which is past the last index.
        if (this.pagecount > this.pages.Count - 1)
        {
            //スキップボタン非表示に設定する（アワプロを見たことを記憶させる）
            PlayerPrefs.SetInt("オープニング見た", 1);
            //ゲーム移動
            StartCoroutine(IGameMove());
        }
        else
        {
            // isforward tells the two kinds of finish apart: false means a fade-out, so the
            // previous page is hidden and the current one fades in.
            if (!this.isforward)
            {
                //前ページを非アクティブにする
                this.pages[this.pagecount - 1].SetActive(false);
                //フラグ反転
                this.isforward = true;
                //正順再生
                this.pages[this.pagecount].PlayForward();
            }
            else
            {
                //ネクストボタンアクティブ
                this.nextbutton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// ネクストボタン
    /// </summary>
    public void OnNext()
    {
        AudioController.Play("UI_Btn");

        //ネクストボタン非アクティブ
        this.nextbutton.SetActive(false);
        //フラグ反転
        this.isforward = false;
        //逆再生スタート
        this.pages[this.pagecount].PlayReverse();
        //ページ増加
        this.pagecount++;
    }

    /// <summary>
    /// スキップボタン
    /// </summary>
    public void OnSkip()
    {
        AudioController.Play("UI_Btn");

        //ネクストボタン非アクティブ
        this.nextbutton.SetActive(false);
        //スキップボタン非アクティブ
        this.skipbutton.SetActive(false);

        StartCoroutine(IGameMove());
    }

    /// <summary>
    /// ゲーム移動
    /// </summary>
    private IEnumerator IGameMove()
    {
        CameraFade.IsFadeLock = true;
        yield return CameraFade.Trans(1f,"Stage01", 0.1f);
    }
}
