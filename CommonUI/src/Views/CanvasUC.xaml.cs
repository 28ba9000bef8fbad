using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for CanvasUC.xaml
    /// </summary>
    public partial class CanvasUC : UserControl
    {
        public CanvasUC()
        {
            InitializeComponent();
        }
    }
}
