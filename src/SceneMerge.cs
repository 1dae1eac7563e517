using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// シーンの結合
///
/// A stage scene "StageNN" (and the opening / ending scenes) runs together with the separate "UI"
/// scene, which LoadScenes adds beside it. The active scene stays the one that was loaded.
/// </summary>
public static class SceneMerge
{
    private const string UIScene = "UI";
    private const string StagePrefix = "Stage";

    /// <summary>
    /// UIシーンを追加で読み込む（読み込み済みなら何もしない）. Yield on it: it ends when the scene
    /// has loaded.
    /// </summary>
    public static IEnumerator LoadScenes()
    {
        if (SceneManager.GetSceneByName(UIScene).isLoaded)
        {
            yield break;
        }
        // Waits until the load is done.
        yield return SceneManager.LoadSceneAsync(UIScene, LoadSceneMode.Additive);
    }

    /// <summary>
    /// 読み込み済みのシーンを名前で取得する
    /// </summary>
    public static Scene GetScene(string scenename)
    {
        return SceneManager.GetSceneByName(scenename);
    }

    /// <summary>
    /// アクティブなシーンのステージ番号（"Stage03" なら 3、ステージでなければ 0）
    /// </summary>
    public static int GetActiveSceneID()
    {
        int id;
        return TryStageID(SceneManager.GetActiveScene().name, out id) ? id : 0;
    }

    /// <summary>
    /// ステージ選択で使うステージ数: the number of "StageNN" scenes in the build plus one.
    /// UIStageSelect makes the buttons Stage01 (its template) to Stage(count - 1), one fewer than
    /// this count, so every stage scene gets its button.
    /// </summary>
    public static int StageSceneCount()
    {
        int count = 0;
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            string scenename = Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(i));
            int id;
            if (TryStageID(scenename, out id)) count++;
        }
        return count + 1;
    }

    /// <summary>
    /// "Stage" + 数字 の名前からステージ番号を取り出す
    /// </summary>
    private static bool TryStageID(string scenename, out int id)
    {
        id = 0;
        return scenename != null
            && scenename.StartsWith(StagePrefix)
            && scenename.Length > StagePrefix.Length
            && int.TryParse(scenename.Substring(StagePrefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out id);
    }
}
