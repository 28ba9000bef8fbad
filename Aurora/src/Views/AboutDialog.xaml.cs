using System.Windows;

namespace Aurora.Views
{
    /// <summary>
    /// The About dialog; its DataContext is an AboutVM.
    /// </summary>
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();
        }
    }
}
