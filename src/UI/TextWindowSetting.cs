using EscapeSystem;

namespace UI
{
    /// <summary>
    /// テキストウィンドウに表示するデータの設定イベント（UITextWindow.OnTextWindowSetting）
    /// </summary>
    public delegate void TextWindowSetting(TextDataAsset.DataObj dataobj);
}
