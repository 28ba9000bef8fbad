using System.Windows;

namespace Aurora.Views
{
    /// <summary>
    /// The progress window of ProgressManager; its DataContext is a ProgressBarVM.
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }
    }
}
