using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for KBluetoothDevicePropsUC.xaml
    /// </summary>
    public partial class KBluetoothDevicePropsUC : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the KBluetoothDevicePropsUC class
        /// </summary>
        public KBluetoothDevicePropsUC()
        {
            // Loads the layout, and named XAML elements exist only after this returns.
            InitializeComponent();
        }

    }
}
