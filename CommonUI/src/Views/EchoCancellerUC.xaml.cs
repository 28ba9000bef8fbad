using System.Windows.Controls;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for EchoCancellerUC.xaml
    /// </summary>
    public partial class EchoCancellerUC : UserControl
    {
        public EchoCancellerUC()
        {
            // The meters, checkboxes and radio buttons are assigned here and are null before it.
            InitializeComponent();
        }
    }
}
