namespace EscapeSystem
{
    /// <summary>
    /// 文字列を受け取るイベント（SenderSystem）
    /// </summary>
    public delegate void OnSender(string value);
}
