using System.Windows;

namespace Kanab.Views
{
    public partial class AvailableDevicesDialog : Window
    {
        /// <summary>
        /// The accessories of the connected Kanab; ChannelViewVM sets an AvailableDevicesDialogVM
        /// as its DataContext.
        /// </summary>
        public AvailableDevicesDialog() => InitializeComponent();
    }
}
