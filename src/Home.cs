/*
 * Home screen: Start releases the fade lock, and the first accepted tap on select plays a sound,
 * waits for it to end, then locks fades and calls CameraFade.Trans toward Select.
 */
using UnityEngine;

/// <summary>
/// ホーム画面
/// </summary>
public class Home : MonoBehaviour
{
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
    /// ノベル選択画面へ遷移
    /// </summary>
    public void OnSelect()
    {
        if (CameraFade.IsActive) return;
        // istap is never cleared here, so only the first accepted tap starts the transition.
        if (this.istap) return;
        this.istap = true;
        StartCoroutine(OnButton());
    }
    /// <summary>
    /// ボタンイベント
    /// </summary>
    private System.Collections.IEnumerator OnButton()
    {
        //SE
        AudioObject audio = AudioController.Play("item");
        //SEを流れるの待ち
        yield return new WaitForSeconds(audio.clipLength);

        CameraFade.IsFadeLock = true;
        yield return CameraFade.Trans(Constans.FadeInterval, "Select");
    }
}
