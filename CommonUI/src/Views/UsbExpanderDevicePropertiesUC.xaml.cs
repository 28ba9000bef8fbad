/*
 * Code-behind that only loads this control's XAML via InitializeComponent, nothing more.
 */
using System.Windows.Controls;

namespace CommonUI.Views
{
    public partial class UsbExpanderDevicePropertiesUC : UserControl
    {
        public UsbExpanderDevicePropertiesUC()
        {
            InitializeComponent();
        }
    }
}
