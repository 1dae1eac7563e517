/*
 * Start, run as a coroutine, waits for SceneMerge.LoadScenes, finds "UI Root" in the "UI" scene,
 * caches its UIOpening child and hides the toolbar. Once CameraFade.IsFadeLock is cleared and the
 * fade is no longer active, it starts the opening.
 */
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// アワプロ
/// </summary>
public class Opening : MonoBehaviour
{
    /// <summary>
    /// オープニング
    /// </summary>
    private UIOpening op;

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
                //イベント再生（本体起動時のアワプロ）
                this.op = uimanager.GetComponentInChildren<UIOpening>();

                UIToolBar toolbar = uimanager.GetComponentInChildren<UIToolBar>();
                toolbar.IsToolBarActive(ToolBarType.All, false);
            }
        }

        CameraFade.IsLoadingTextShow = true;
        CameraFade.IsFadeLock = false;
        yield return new WaitWhile(() => CameraFade.IsActive);

        //開始
        if (this.op != null)
        {
            // IsActive is set first: its setter activates the body object before EventStart begins
            // the page tweens.
            this.op.IsActive = true;
            this.op.EventStart();
        }
    }
}
