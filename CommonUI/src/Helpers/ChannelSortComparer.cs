using System;
using System.Collections.Generic;
using CommonUI.Enumerations;
using CommonUI.ViewModels;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Orders the channel view's list: groups first, then channels by the chosen sort.
    /// Alphanumeric compares names in natural order, Alphabetical as plain text, and DeviceConnector
    /// by device, then naturally by name within a device.
    /// </summary>
    public class ChannelSortComparer : IComparer<AvailableChannelVM>
    {
        private readonly EChannelSortBy sortBy;
        private readonly NaturalComparer2 naturalComparer = new NaturalComparer2();

        public ChannelSortComparer(EChannelSortBy sortBy)
        {
            this.sortBy = sortBy;
        }

        public int Compare(AvailableChannelVM x, AvailableChannelVM y)
        {
            if (x.IsGroup != y.IsGroup)
            {
                return x.IsGroup ? -1 : 1;
            }

            switch (sortBy)
            {
                case EChannelSortBy.Alphabetical:
                    return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
                case EChannelSortBy.DeviceConnector:
                    if (x.DeviceIndex != y.DeviceIndex)
                    {
                        return x.DeviceIndex.CompareTo(y.DeviceIndex);
                    }

                    return naturalComparer.DoCompare(x.Name, y.Name);
                default:
                    return naturalComparer.DoCompare(x.Name, y.Name);
            }
        }
    }
}
