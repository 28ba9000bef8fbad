using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for GraphicEqualizerUC.xaml
    /// </summary>
    public partial class GraphicEqualizerUC : UserControl
    {
        public GraphicEqualizerUC()
        {
            // Assigns bordeGraphicEQEnableIndeterminate, which is null before this call.
            InitializeComponent();
        }
    }
}
