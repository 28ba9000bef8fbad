using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for DelayUC.xaml
    /// </summary>
    public partial class DelayUC : UserControl
    {
        public DelayUC()
        {
            // Assigns both indeterminate borders, which are null before this call.
            InitializeComponent();
        }
    }
}
