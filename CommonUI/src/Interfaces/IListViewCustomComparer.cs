namespace CommonUI.Interfaces
{
    /// <summary>
    /// Marks a comparer that sorts a list view by a column.
    /// </summary>
    public interface IListViewCustomComparer
    {
    }
}
