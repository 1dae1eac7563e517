namespace UI
{
    /// <summary>
    /// Which tool bar a call on UIToolBar acts on; All is both bars.
    /// </summary>
    public enum ToolBarType
    {
        All,
        Bottom,
        Top,
    }
}
