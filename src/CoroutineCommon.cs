using System.Collections;
using UnityEngine;

/// <summary>
/// コルーチンの共通処理
/// </summary>
public static class CoroutineCommon
{
    /// <summary>
    /// 指定秒数待つ（yield return で使う）
    /// </summary>
    public static IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
    }
}
