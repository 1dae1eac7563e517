/*
 * Plays a sequence of dialogue tweens and then reveals the end screen. The BadEnding component
 * sends SerifStart, which enables the frame collider and fades in serifs[0]. Each OnDisplay fades
 * the current line out and the next one in, and after the last line ResultGo shows body and
 * disables the frame. The review, title and select handlers disable every collider in buttons to
 * block repeat presses, and only OnReview turns them back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バッドエンディング
/// </summary>
public class UIBadEnding : MonoBehaviour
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

    /// <summary>
    /// Index of the line currently shown. Example with three serifs: SerifStart shows 0, two
    /// OnDisplay calls move to 1 and 2, and the third reverses 2, reaches cnt 3 and calls ResultGo.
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
        // Banners are requested only when an AdManager singleton exists.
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
        //フレームオン
        this.frame.enabled = true;
        //表示開始
        this.serifs[this.cnt].PlayForward();
    }

    public void OnDisplay()
    {
        //逆再生開始
        this.serifs[this.cnt].PlayReverse();

        this.cnt++;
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
        this.body.SetActive(true);
        this.frame.enabled = false;
    }

    /// <summary>
    /// コリジョンを回復するために一定時間かは操作できなくする
    /// </summary>
    private IEnumerator IButtonCollActive()
    {
        yield return null;
        // Waiting one frame keeps the buttons off for the rest of the frame in which OnReview ran.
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
        StartCoroutine(IButtonCollActive());
    }

    /// <summary>
    /// タイトルページへ移動
    /// </summary>
    public void OnTitle()
    {
        this.buttons.ForEach(button => button.enabled = false);

        CameraFade.IsFadeLock = true;
        CameraFade.Trans(1.0f, "Home", 0.1f);
    }

    /// <summary>
    /// ノベル選択ページへ移動
    /// </summary>
    public void OnSelect()
    {
        this.buttons.ForEach(button => button.enabled = false);

        CameraFade.IsFadeLock = true;
        CameraFade.Trans(1.0f, "Select", 0.1f);
    }
}
