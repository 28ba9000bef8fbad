using System.Windows.Controls;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for GateUC.xaml
    /// </summary>
    public partial class GateUC : UserControl
    {
        public GateUC()
        {
            // Spinners, labels and indeterminate borders are assigned here and are null before it.
            InitializeComponent();
        }
    }
}
