namespace UI
{
    /// <summary>
    /// UIの部品の共通初期化
    /// UIManager.Init calls Init on every active IUIObject under the UI Root.
    /// </summary>
    public interface IUIObject
    {
        void Init(BaseGameManager manager);
    }
}
