using System.Windows.Controls;

namespace Aurora.Views
{
    /// <summary>
    /// The general home view; its DataContext is a HomeVM.
    /// </summary>
    public partial class HomeUC : UserControl
    {
        public HomeUC()
        {
            InitializeComponent();
        }
    }
}
