using System.Collections.Generic;

using CommonUI.Helpers;

using WeldeNor;

using ViewModelSupport;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Hosts a MatrixVM built from the given config and channel locations under the title of the
    /// Matrix View button that opens it.
    /// </summary>
    public class MiniMatrixVM : ViewModelBase
    {
        public MiniMatrixVM(CConfig activeConfig, IList<CLocationID> channelsLocation, RoutablesViewFilterVM channelTypesFilter)
        {
            MatrixVM = new MatrixVM(activeConfig, channelsLocation) { ChannelTypesFilter = channelTypesFilter };

            // EnterView runs in the constructor, so the matrix is already entered before any view
            // binds to it.
            MatrixVM.EnterView(); //needed to enforce crosspoint

            Title = Properties.Resources.MatrixView;
        }

        public MatrixVM MatrixVM { get; }
        public string Title { get; }
    }
}
