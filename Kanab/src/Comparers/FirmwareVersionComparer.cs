using System.Collections.Generic;
using Common.Helpers;

namespace Kanab.Comparers
{
    /// <summary>
    /// Orders firmware versions newest first, so the first file of a sorted list is the one to
    /// offer.
    /// </summary>
    public class FirmwareVersionComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return AdminUtils.CompareVersion(y, x);
        }
    }
}
