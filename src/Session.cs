using System.Collections.Generic;

/// <summary>
/// セッション（プレイ中のステージのフラグ）
///
/// In-memory flags of the stage being played, e.g. an item held under its close-up tag. Nothing is
/// saved; BaseGameManager.OnDestroy wipes them with AllDelete when the stage ends.
/// </summary>
public static class Session
{
    private static Dictionary<string, bool> booleans = new Dictionary<string, bool>();

    /// <summary>
    /// フラグの取得（未設定ならdef）
    /// </summary>
    public static bool GetBoolean(string key, bool def = false)
    {
        bool value;
        return booleans.TryGetValue(key, out value) ? value : def;
    }

    /// <summary>
    /// フラグの設定
    /// </summary>
    public static void SetBoolean(string key, bool value)
    {
        booleans[key] = value;
    }

    /// <summary>
    /// セッションの全削除
    /// </summary>
    public static void AllDelete()
    {
        booleans.Clear();
    }
}
