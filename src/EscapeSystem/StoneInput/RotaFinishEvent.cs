namespace EscapeSystem.StoneInput
{
    /// <summary>
    /// 回転ボタンの回転終了イベント（回り終えたボタンを渡す）
    /// </summary>
    public delegate void RotaFinishEvent(RotationButton button);
}
