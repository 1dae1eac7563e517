/*
 * Drives the normal ending. SerifStart shows the serif panel and fades in serifs[0], and each
 * OnDisplay fades the current line out and the next one in. After the last line the frame collider
 * is disabled, and 1.2 seconds later the serif panel gives way to the question panel; its page
 * handlers swap between the entries of questions until OnPage02No reveals body. The body's
 * handlers open the review page, open a mailto link, or fade to the Home or Select scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// エンディング
/// </summary>
public class UIEnding : MonoBehaviour
{
    /// <summary>
    /// 本体
    /// </summary>
    [SerializeField]
    private GameObject body;

    /// <summary>
    /// 選択肢ボタン
    /// </summary>
    [SerializeField]
    private List<Collider2D> buttons;

    [SerializeField]
    private List<TweenAlpha> serifs;

    [SerializeField]
    private Collider2D frame;

    [SerializeField]
    private GameObject review;

    [SerializeField]
    private List<GameObject> questions;

    [SerializeField]
    private GameObject serif;

    [SerializeField]
    private GameObject question;

    /// <summary>
    /// Index into serifs; with an empty list, SerifStart's serifs[0] throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private int cnt = 0;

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
    /// 初期化
    /// </summary>
    void Start()
    {
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }
    }
    /// <summary>
    /// 初期化
    /// </summary>
    public void SerifStart()
    {
        this.serif.SetActive(true);

        //表示開始
        this.serifs[this.cnt].PlayForward();
    }

    public void OnDisplay()
    {
        //逆再生開始
        this.serifs[this.cnt].PlayReverse();

        this.cnt++;
        // cnt is advanced before this check, so with two serifs the second OnDisplay reverses
        // serifs[1] and goes to ResultGo instead of indexing past the end.
        if (this.cnt >= this.serifs.Count)
        {
            //演出終わり
            ResultGo();
        }
        else
        {
            //正順再生開始
            this.serifs[this.cnt].PlayForward();
        }
    }

    /// <summary>
    /// リザルト誘導
    /// </summary>
    private void ResultGo()
    {
        //内容確認誘導
        StartCoroutine(IQuestion());

        //コリジョンを消す
        this.frame.enabled = false;
    }

    /// <summary>
    /// 内容確認誘導(1.2秒待つ)
    /// </summary>
    private IEnumerator IQuestion()
    {
        yield return CoroutineCommon.Wait(1.2f);

        this.serif.SetActive(false);
        this.question.SetActive(true);
    }

    /// <summary>
    /// Yes on the first question page jumps to questions[2], while No below goes to questions[1],
    /// so the list needs at least three entries.
    /// </summary>
    public void OnPage01Yes()
    {
        this.questions[0].SetActive(false);
        this.questions[2].SetActive(true);
    }

    public void OnPage01No()
    {
        this.questions[0].SetActive(false);
        this.questions[1].SetActive(true);
    }

    public void OnPage02No()
    {
        this.question.SetActive(false);
        this.body.SetActive(true);
    }

    /// <summary>
    /// コリジョンを回復するために一定時間かは操作できなくする
    /// </summary>
    private IEnumerator IButtonCollActive()
    {
        yield return null;
        this.buttons.ForEach(button => button.enabled = true);
    }

    /// <summary>
    /// リビューボタン
    /// </summary>
    public void OnReview()
    {
        this.buttons.ForEach(button => button.enabled = false);

        string reviewurl = PlayerPrefs.GetString("reviewurl");  //ios用保存値使用
        Application.OpenURL(reviewurl);
        // The buttons come back one frame later through IButtonCollActive, while OnTitle and
        // OnSelect leave them disabled as the scene fades out.
        StartCoroutine(IButtonCollActive());
    }

    /// <summary>
    /// タイトルページへ移動
    /// </summary>
    public void OnTitle()
    {
        this.buttons.ForEach(button => button.enabled = false);

        CameraFade.IsFadeLock = true;
        CameraFade.Trans(1.0f,"Home", 0.1f);
    }

    public void OnMail()
    {
        // Ignored while a fade is running, so no mail is composed during a scene change.
        if (CameraFade.IsActive) return;
        StartCoroutine(IReport());
    }

    private IEnumerator IReport()
    {
        //SE
        AudioObject audio = AudioController.Play("item");

        //SEを流れるの待ち
        yield return new WaitForSeconds(audio.clipLength);

        //メールアドレス
        string email = "support@example.com";

        //件名
        string subject = PublicMethod.StringBuild("ゲームの改善点など");
        // The subject is escaped before being placed after "?subject=", so the mailto URL carries
        // it as one encoded query value.
        subject = PublicMethod.StringBuild(PublicMethod.MyEscapeURL(subject));

        //URL作成
        string url = PublicMethod.StringBuild("mailto:", email, "?subject=", subject);

        //メーラー起動
        Application.OpenURL(url);
    }

    /// <summary>
    /// ノベル選択ページへ移動
    /// </summary>
    public void OnSelect()
    {
        this.buttons.ForEach(button => button.enabled = false);

        CameraFade.IsFadeLock = true;
        CameraFade.Trans(1.0f,"Select", 0.1f);
    }
}
