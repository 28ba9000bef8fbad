/*
 * Code-behind for the Bluetooth device properties control; its constructor only loads the content
 * defined in XAML.
 */
namespace CommonUI.Views
{
    using CommonUI.ViewModels;

    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for BluetoothDevicePropsUC.xaml
    /// </summary>
    public partial class BluetoothDevicePropsUC : UserControl
    {
        public BluetoothDevicePropsUC()
        {
            InitializeComponent();
        }
    }
}
