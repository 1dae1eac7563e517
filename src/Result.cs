/*
 * Start releases the fade lock and waits for the fade to end. The buttons either record a review
 * choice in PlayerPrefs or start a scene change. OnHome and OnSelect share the istap latch, so
 * only the first accepted press plays the "item" sound, waits for its length and fades to the
 * named scene.
 */
using UnityEngine;

/// <summary>
/// クリア後のリザルト画面
/// </summary>
public class Result : MonoBehaviour
{
    /// <summary>
    /// レビューボタン
    /// </summary>
    [SerializeField]
    private GameObject review_buttons;

    /// <summary>
    /// Set by the first accepted OnHome or OnSelect and never cleared, so later presses on this
    /// screen are ignored.
    /// </summary>
    private bool istap;

    /// <summary>
    /// Start メソッド
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
        CameraFade.IsFadeLock = false;
        yield return new WaitWhile(() => CameraFade.IsActive);
    }
    /// <summary>
    /// レビューへ遷移
    /// </summary>
    public void OnReview()
    {
        PlayerPrefs.SetInt("レビュー", 1);
        review_buttons.SetActive(false);
        Application.OpenURL(PlayerPrefs.GetString("reviewurl"));  //ios用保存値使用
    }
    /// <summary>
    /// レビューしない
    /// </summary>
    public void OnNotReview()
    {
        // Stores 2 under the same key that OnReview sets to 1, then goes home through the guarded
        // OnHome path.
        PlayerPrefs.SetInt("レビュー", 2);
        OnHome();
    }
    /// <summary>
    /// ホームへ遷移
    /// </summary>
    public void OnHome()
    {
        if (CameraFade.IsActive) return;
        if (this.istap) return;
        this.istap = true;
        StartCoroutine(OnButton("Home"));
    }
    /// <summary>
    /// ノベル選択画面へ遷移
    /// </summary>
    public void OnSelect()
    {
        if (CameraFade.IsActive) return;
        if (this.istap) return;
        this.istap = true;
        StartCoroutine(OnButton("Select"));
    }
    /// <summary>
    /// ボタンイベント
    /// </summary>
    private System.Collections.IEnumerator OnButton(string scenename, System.Collections.IEnumerator ienumerator = null)
    {
        //SE
        AudioObject audio = AudioController.Play("item");
        //SEを流れるの待ち
        yield return new WaitForSeconds(audio.clipLength);

        CameraFade.IsFadeLock = true;
        yield return CameraFade.Trans(Constans.FadeInterval, scenename);
    }
}
