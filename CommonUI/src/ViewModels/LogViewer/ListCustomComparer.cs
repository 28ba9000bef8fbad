using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CommonUI.ViewModels.LogViewer
{
    public enum SortDirection
    {
        Ascending,
        Descending,
    }

    /// <summary>
    /// Base of the log list sorters: sortColumns holds the columns to sort by, in order, each with
    /// its direction.
    /// </summary>
    public abstract class ListCustomComparer : IComparer
    {
        protected Dictionary<string, SortDirection> sortColumns = new Dictionary<string, SortDirection>();

        public abstract int Compare(object x, object y);

        public List<string> GetSortColumnList()
        {
            return sortColumns.Keys.ToList();
        }
    }
}
