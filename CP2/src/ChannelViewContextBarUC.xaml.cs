using System.Windows.Controls;

namespace CP2
{
    /// <summary>
    /// The context bar of the CP2 channel view; CP2Provider sets itself as its DataContext.
    /// </summary>
    public partial class ChannelViewContextBarUC : UserControl
    {
        public ChannelViewContextBarUC()
        {
            InitializeComponent();
        }
    }
}
