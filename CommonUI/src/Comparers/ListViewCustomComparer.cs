/*
 * Base for list-view sorting: it adapts the untyped IComparer call to a typed Compare(T, T). A
 * null argument, or one that is not a T, is logged as Critical and treated as equal. SortDirection
 * and SortBy are only stored; applying them is left to subclasses or callers.
 */
using System.Collections;
using System.ComponentModel;
using C1Logger;
using CommonUI.Interfaces;

namespace CommonUI.Comparers
{
    public abstract class ListViewCustomComparer<T> : IComparer, IListViewCustomComparer where T : class
    {
        public abstract int Compare(T x, T y);

        public ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            var itemX = x as T;
            var itemY = y as T;

            if (itemX == null || itemY == null)
            {
                Logger.Log.LogIt(ELogLevels.Critical,
                                  "itemX or ItemY in compare is null");
                return 0;
            }

            return Compare(itemX, itemY);
        }

        public string SortBy { get; set; } = string.Empty;
    }
}
