using DataModels.DataModels.Channels;
using C1.Logger;
using BusinessModels.TuningWizard;
using BusinessModels.AudioSubChannel;
using Common.AudioChannel;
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
