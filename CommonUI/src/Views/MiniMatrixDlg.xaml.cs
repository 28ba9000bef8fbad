using System.Windows;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for MiniMatrixDlg.xaml
    /// </summary>
    public partial class MiniMatrixDlg : Window
    {
        public MiniMatrixDlg()
        {
            InitializeComponent();
        }
    }
}
