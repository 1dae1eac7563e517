namespace EscapeSystem
{
    /// <summary>
    /// イベントタグに登録する処理（CommonMethod.SetEvent / Option）
    /// </summary>
    public delegate void MethodEvent();
}
