/*
 * Start, run as a coroutine, waits for SceneMerge.LoadScenes, finds the "UI Root" object in the
 * "UI" scene, caches its UIBadEnding child and hides all toolbars. It then clears
 * CameraFade.IsFadeLock and waits out the fade before sending SerifStart. The message is skipped
 * when no UIBadEnding was found.
 */
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// エンディング
/// </summary>
public class BadEnding : MonoBehaviour
{
    /// <summary>
    /// エンディング
    /// </summary>
    private UIBadEnding ed;

    /// <summary>
    /// 初期化
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
        //シーンの読み込み処理を開始する
        yield return SceneMerge.LoadScenes();

        Scene ui_scene = SceneMerge.GetScene("UI");

        GameObject uiobj = ui_scene.GetRootGameObjects().Where(obj => obj.name == "UI Root").FirstOrDefault();

        if (uiobj != null)
        {
            UIManager uimanager = uiobj.GetComponent<UIManager>();
            if (uimanager != null)
            {
                this.ed = uimanager.GetComponentInChildren<UIBadEnding>();

                UIToolBar toolbar = uimanager.GetComponentInChildren<UIToolBar>();
                toolbar.IsToolBarActive(ToolBarType.All, false);
            }
        }

        CameraFade.IsLoadingTextShow = true;
        CameraFade.IsFadeLock = false;
        // WaitWhile re-checks IsActive every frame, so SerifStart fires on the first frame the
        // fade is over.
        yield return new WaitWhile(() => CameraFade.IsActive);

        //開始
        if (this.ed != null) this.ed.SendMessage("SerifStart");
    }

    /// <summary>
    /// リザルト表示
    /// </summary>
    private void ResultShow()
    {
    }
}
