using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for AuxTransmitUC.xaml
    /// </summary>
    public partial class AuxTransmitUC : UserControl
    {
        public AuxTransmitUC()
        {
            // Creates the named elements from XAML; none of them exist before this call.
            InitializeComponent();
        }

      

    }
}
