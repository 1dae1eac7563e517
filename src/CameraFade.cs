using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 画面のフェード
///
/// A static API over one fade object: a hidden GameObject kept across scene loads
/// (DontDestroyOnLoad), made on first use. Its alpha is how much of the screen is covered
/// (0 = clear, 1 = covered). Trans and Start run on it and return its Coroutine, so a caller may
/// yield on them or not, and they go on when the caller's scene is unloaded.
///
/// While IsFadeLock is set no fade-in begins: a Trans that loaded a scene keeps the screen covered
/// until the new scene releases the lock (BaseGameManager.IFadeEnd, the select screens, the
/// opening and endings set it false in their Start).
/// </summary>
public static class CameraFade
{
    public enum Mode
    {
        /// <summary>フェードイン（覆いを外す）</summary>
        In,
        /// <summary>フェードアウト（画面を覆う）</summary>
        Out,
    }

    private static FadeRunner runner;

    private static FadeRunner Runner
    {
        get
        {
            // Also made again after the engine has destroyed every object.
            if (runner == null)
            {
                var obj = new GameObject("CameraFade");
                UnityEngine.Object.DontDestroyOnLoad(obj);
                runner = obj.AddComponent<FadeRunner>();
            }
            return runner;
        }
    }

    /// <summary>
    /// true の間はフェードインしない（画面を覆ったままにする）
    /// </summary>
    public static bool IsFadeLock
    {
        set { Runner.islock = value; }
    }

    /// <summary>
    /// フェード中か、画面が覆われているか
    /// </summary>
    public static bool IsActive
    {
        get { return runner != null && (runner.running > 0 || runner.alpha > 0f); }
    }

    /// <summary>
    /// 覆っている間にロード中の文字を出すか
    /// </summary>
    public static bool IsLoadingTextShow
    {
        set { Runner.loadingtextshow = value; }
    }

    /// <summary>
    /// 画面を覆っている量（0 = 見えている, 1 = 覆われている）
    /// </summary>
    public static float Alpha
    {
        get { return runner != null ? runner.alpha : 0f; }
    }

    /// <summary>
    /// speed 秒で覆い、onComp を実行して、speed 秒で戻す
    /// </summary>
    public static Coroutine Trans(float speed, Action onComp)
    {
        return Trans(speed, 0f, onComp);
    }

    /// <summary>
    /// speed 秒で覆い、onComp を実行して waitTime 秒待ち、speed 秒で戻す
    /// </summary>
    public static Coroutine Trans(float speed, float waitTime, Action onComp)
    {
        var fade = Runner;
        // Counted before the coroutine starts, so IsActive is true as soon as Trans returns.
        fade.running++;
        return fade.StartCoroutine(fade.ITrans(speed, waitTime, onComp));
    }

    /// <summary>
    /// speed 秒で覆い、シーンを読み込んで、speed 秒で戻す
    /// </summary>
    public static Coroutine Trans(float speed, string scene)
    {
        return Trans(speed, scene, 0f);
    }

    /// <summary>
    /// speed 秒で覆い、シーンを読み込んで waitTime 秒待ち、speed 秒で戻す
    /// </summary>
    public static Coroutine Trans(float speed, string scene, float waitTime)
    {
        return Trans(speed, waitTime, () => SceneManager.LoadScene(scene));
    }

    /// <summary>
    /// 片方向のフェード: In は今の覆いから見える状態へ（ロック中は待つ）、Out は覆った状態へ、time 秒で
    /// </summary>
    public static Coroutine Start(Mode mode, float time)
    {
        var fade = Runner;
        fade.running++;
        return fade.StartCoroutine(fade.IFade(mode, time));
    }

    /// <summary>
    /// フェードを実行するオブジェクト
    /// </summary>
    private sealed class FadeRunner : MonoBehaviour
    {
        public float alpha;
        public int running;
        public bool islock;
        public bool loadingtextshow;

        public IEnumerator ITrans(float speed, float waitTime, Action onComp)
        {
            yield return FadeTo(1f, speed);
            // Runs while the screen is fully covered.
            if (onComp != null) onComp();
            // Held covered while locked (a loaded scene releases the lock in its Start).
            while (islock) yield return null;
            if (waitTime > 0f) yield return new WaitForSeconds(waitTime);
            yield return FadeTo(0f, speed);
            running--;
        }

        public IEnumerator IFade(Mode mode, float time)
        {
            if (mode == Mode.In)
            {
                while (islock) yield return null;
                yield return FadeTo(0f, time);
            }
            else
            {
                yield return FadeTo(1f, time);
            }
            running--;
        }

        /// <summary>
        /// alpha を今の値から time 秒で target へ（1フレームごと）
        /// </summary>
        private IEnumerator FadeTo(float target, float time)
        {
            float from = alpha;
            float elapsed = 0f;
            while (elapsed < time)
            {
                yield return null;
                elapsed += Time.deltaTime;
                alpha = Mathf.Lerp(from, target, elapsed / time);
            }
            alpha = target;
        }
    }
}
