/*
 * Code-behind of the firmware update control; its constructor only loads the XAML.
 */
using System.Windows.Controls;
using Kanab.ViewModels;

namespace Kanab.Views
{
    public partial class UpdateFirmwareUC : UserControl
    {
        public UpdateFirmwareUC() => InitializeComponent();
    }
}
