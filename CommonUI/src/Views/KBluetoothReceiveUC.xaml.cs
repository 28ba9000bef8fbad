using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for KBluetoothReceiveUC.xaml
    /// </summary>
    public partial class KBluetoothReceiveUC  
    {
        /// <summary>
        /// The base type and layout both come from the XAML half of this class.
        /// </summary>
        public KBluetoothReceiveUC()
        {
            InitializeComponent();
        }
    }
}
