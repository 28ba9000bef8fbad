using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for AuxReceiveUC.xaml
    /// </summary>
    public partial class AuxReceiveUC : UserControl
    {
        public AuxReceiveUC()
        {
            // Must run first; named elements like textBoxLabel are null until it does.
            InitializeComponent();
        }

       
    }
}
