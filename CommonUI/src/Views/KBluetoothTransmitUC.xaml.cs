using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for KBluetoothTransmitUC.xaml
    /// </summary>
    public partial class KBluetoothTransmitUC 
    {
        /// <summary>
        /// Initializes a new instance of the KBluetoothTransmitUC class
        /// </summary>
        public KBluetoothTransmitUC()
        {
            // Creates the named elements from XAML, so code touching them belongs after this.
            InitializeComponent();
        }

    }
}
