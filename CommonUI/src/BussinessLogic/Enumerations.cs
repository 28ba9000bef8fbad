namespace CommonUI.BussinessLogic
{
    /// <summary>
    /// Compass direction from one node to another (NodeGeolocationAIManager).
    /// </summary>
    public enum EDirection
    {
        None,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft,
    }

    /// <summary>
    /// Which connector of a node a selection or drag refers to.
    /// </summary>
    public enum ConnectorPosition
    {
        NA,
        All,
        InputTag,
        OutputTag,
    }

    /// <summary>
    /// How a resource dropped on the canvas is allocated.
    /// </summary>
    public enum AllocateAction
    {
        Standalone,
    }
}
