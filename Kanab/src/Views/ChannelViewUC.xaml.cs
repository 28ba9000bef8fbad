/*
 * Code-behind of the channel view control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace Kanab.Views
{
    public partial class ChannelViewUC : UserControl
    {
        public ChannelViewUC() => InitializeComponent();
    }
}
