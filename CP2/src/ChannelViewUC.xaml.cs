using System.Windows.Controls;

namespace CP2
{
    /// <summary>
    /// The CP2 channel properties tab; its DataContext is CommonUI's ChannelViewVM.
    /// </summary>
    public partial class ChannelViewUC : UserControl
    {
        public ChannelViewUC()
        {
            InitializeComponent();
        }
    }
}
