using System.Windows;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for MultiCrosspointDlg.xaml
    /// </summary>
    public partial class MultiCrosspointDlg : Window
    {
        public MultiCrosspointDlg()
        {
            InitializeComponent();
        }
    }
}
