namespace CommonUI.Interfaces
{
    /// <summary>
    /// Marks the flow view model of a gating group.
    /// </summary>
    public interface IFVGatingGroup
    {
    }
}
