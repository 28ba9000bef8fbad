/*
 * Code-behind of the device info control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace Kanab.Views
{
    public partial class DeviceInfoUC : UserControl
    {
        public DeviceInfoUC() => InitializeComponent();
    }
}
