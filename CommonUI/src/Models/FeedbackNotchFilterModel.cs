/*
 * Copies a feedback notch's filter through the CFilter constructor and keeps its object index and
 * fixed-node flag, so each notch shows as one filter row.
 */
using WeldeNor;
using System;
using ViewModelSupport;
using static WeldeNor.Constants;

namespace CommonUI.Models
{
    public class FeedbackNotchFilterModel : CFilter
    {
        public FeedbackNotchFilterModel(CFeedbackNotch feedbacknotch) : base(feedbacknotch.Filter)
        {
            ObjectIndex = feedbacknotch.ObjectIndex;
            FixedNode = feedbacknotch.FixedNode;
        }

        public Boolean FixedNode { get; private set; }
    }
}
