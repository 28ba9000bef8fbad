using System.Windows.Controls;

namespace Aurora.Views
{
    /// <summary>
    /// The home tab: new and open project; its DataContext is the KanabHomeVM.
    /// </summary>
    public partial class KanabHomeUC : UserControl
    {
        public KanabHomeUC()
        {
            InitializeComponent();
        }
    }
}
