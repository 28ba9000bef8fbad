namespace CommonUI.Interfaces
{
    /// <summary>
    /// Marks an item placed at a position of the canvas.
    /// </summary>
    public interface IFVNodeLocation
    {
    }
}
