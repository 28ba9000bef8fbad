namespace CommonUI.Interfaces
{
    /// <summary>
    /// An item shown only while its conditions hold.
    /// </summary>
    public interface IVisibilityFunc
    {
        bool IsVisible { get; }
    }
}
