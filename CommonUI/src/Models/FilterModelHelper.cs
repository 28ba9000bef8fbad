using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI.Helpers;
using CommonUI.ViewModels;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// FilterModelHelper provides functions to clearify FilterModel.
    /// </summary>
    public static class FilterModelHelper
    {
        /// <summary>
        /// Gets a list of applicable filter types for the provided channel.
        /// </summary>
        /// <returns>Returns a list of applicable filter types.</returns>
        public static List<string> GetAvailableFilterTypes(IHaveFilters channel)
        {
            // Returns a new list each call, so callers can change it freely.
            List<string> list = new List<string>();
            // Branches are tested in order, so a channel type that matches more than one branch
            // gets the first list.
            if (channel is CMicrophone || channel is CStandardMicrophone || channel is CHuddleMicrophone)
            {
                list.AddRange(PropertyHelpers.EnumToResourceStringList(typeof(EMicFilterType)));
            }
            else if (channel is CBMA2Microphone || channel is CBMACTMicrophone || channel is CBMACTHMicrophone || channel is CBMA360Microphone || channel is CCTKBeamFormingMicrophone)
            {
                list.AddRange(PropertyHelpers.EnumToResourceStringList(typeof(EBeamformerFilterType)));
            }
            else if (channel is CProcBlock || channel is CHuddleProcBlock || channel is COutput || channel is CSpeakerOutput)
            {
                // In value order; only the types CFilter holds (0 to FilterTypeMax).
                list.AddRange(PropertyHelpers.EnumToResourceStringList(typeof(EFilterType)).Take(CFilter.FilterTypeMax + 1));
            }
            else if (channel is CBMACTSpeakerOutput || channel is CBMACTHSpeakerOutput || channel is CBMA360SpeakerOutput || channel is CCTKSpeakerOutput)
            {
                list.AddRange(PropertyHelpers.EnumToResourceStringList(typeof(ECTSpeakerFilterType)));
            }
            else
            {
                // A null channel also ends up here, because "is" is false for null.
                throw new Exception($"{channel} is not defined to support filters");
            }

            // Sorted with FilterTypeComparer, not in enum declaration order.
            list.Sort(new FilterTypeComparer());
            return list;
        }
    }
}
