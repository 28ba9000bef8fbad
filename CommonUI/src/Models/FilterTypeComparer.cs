using System;
using System.Collections.Generic;

namespace CommonUI.Models
{
    /// <summary>
    /// Orders the filter type names of the filter page: "None" first, the others alphabetically.
    /// </summary>
    public class FilterTypeComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            bool xIsNone = string.Equals(x, Properties.Resources.None, StringComparison.CurrentCultureIgnoreCase);
            bool yIsNone = string.Equals(y, Properties.Resources.None, StringComparison.CurrentCultureIgnoreCase);
            if (xIsNone != yIsNone)
            {
                return xIsNone ? -1 : 1;
            }

            return string.Compare(x, y, StringComparison.CurrentCulture);
        }
    }
}
