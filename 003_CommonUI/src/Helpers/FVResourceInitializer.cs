using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.ViewModels;
using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.Helpers
{
    public static class FVResourceInitializer
    {
        /// <summary>
        /// Wraps the protocol channel in a model and a lazy view model.
        /// </summary>
        public static FVLazyChannelVM CreateChannel(CChannel cChannel, double x, double y)
        {
            return new FVLazyChannelVM(new FVChannelModel(cChannel));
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
