/*
 * A shorter ending. SerifStart shows the serif panel, fades in the single serifs tween and, three
 * seconds later via ITap, activates body. OnDisplay skips any further dialogue and calls OnSelect,
 * which disables all buttons, locks the fade and moves to the Select scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// エンディング(2.0用)
/// </summary>
public class UIEnding20 : MonoBehaviour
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
    private TweenAlpha serifs;

    [SerializeField]
    private GameObject serif;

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
        this.serifs.PlayForward();

        // ITap runs independently of the tween, so body appears after the fixed wait whether or
        // not the fade-in has finished.
        StartCoroutine(ITap());
    }

    private IEnumerator ITap()
    {
        yield return CoroutineCommon.Wait(3);

        this.body.SetActive(true);
    }

    public void OnDisplay()
    {
        // Any tap on the dialogue goes straight to the Select scene, even before body has
        // appeared.
        OnSelect();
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
