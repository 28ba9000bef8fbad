using System.Windows.Controls;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HDEchoCANcellerUC.xaml
    /// </summary>
    public partial class HDEchoCancellerUC : UserControl
    {
        /// <summary>
        /// The markup's x:Class must name HDEchoCancellerUC exactly, whatever the file is called.
        /// </summary>
        public HDEchoCancellerUC()
        {
            InitializeComponent();
        }
    }
}
