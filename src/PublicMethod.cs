using System;
using System.Text;

/// <summary>
/// 共通メソッド
/// </summary>
public static class PublicMethod
{
    /// <summary>
    /// 文字列の連結（int などはそのまま文字列にする）
    /// e.g. StringBuild("ステージ", 3, "_クリア") gives "ステージ3_クリア".
    /// </summary>
    public static string StringBuild(params object[] values)
    {
        var builder = new StringBuilder();
        foreach (var value in values)
        {
            builder.Append(value);
        }
        return builder.ToString();
    }

    /// <summary>
    /// URL用のエスケープ（mailto の件名など）
    /// Every character outside the unreserved set is percent-encoded as UTF-8 bytes.
    /// </summary>
    public static string MyEscapeURL(string url)
    {
        return Uri.EscapeDataString(url);
    }
}
