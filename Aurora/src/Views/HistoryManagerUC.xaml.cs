using System.Windows.Controls;

namespace Aurora.Views
{
    /// <summary>
    /// The undo/redo history of the open project; its DataContext is the HistoryManagerVM.
    /// </summary>
    public partial class HistoryManagerUC : UserControl
    {
        public HistoryManagerUC()
        {
            InitializeComponent();
        }
    }
}
