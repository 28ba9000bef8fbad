using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for AttenuationDlg.xaml
    /// </summary>
    public partial class AttenuationDlg : Window
    {
        /// <summary>
        /// Loads the dialog markup before any named control is used.
        /// </summary>
        public AttenuationDlg()
        {
            InitializeComponent();
        }
    }
}
