using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.ViewModels;
using WeldeNor;
using static WeldeNor.Constants;
using System.Windows;

namespace CommonUI.Helpers
{
    public static class FVResourceInitializer
    {
        /// <summary>
        /// Wraps the protocol channel in a model and a lazy view model, its body placed at the
        /// channel's first flow-view dimension, or at (x, y) when it has none.
        /// </summary>
        public static FVLazyChannelVM CreateChannel(CChannelBase cChannel, double x, double y)
        {
            var channelVM = new FVLazyChannelVM(new FVChannelModel(cChannel));
            channelVM.Move(cChannel.FVDimensions.Length != 0 ? new Point((double)cChannel.FVDimensions[0].X, (double)cChannel.FVDimensions[0].Y) : new Point(x, y));
            return channelVM;
        }

        public static FVLazyGatingGroupVM CreateGatingGroup(CGatingGroup refCGating)
        {
            return new FVLazyGatingGroupVM(new FVGatingGroupModel(refCGating));
        }

        /// <summary>
        /// The member type defaults to ET_GROUP when the caller gives none.
        /// </summary>
        internal static FVLazyGroupVM CreateGroup(CGroup cGroup, EDataType memberType = EDataType.ET_GROUP)
        {
            return new FVLazyGroupVM(new FVGroupModel(cGroup, memberType));
        }
    }
}
