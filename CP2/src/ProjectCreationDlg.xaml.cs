using System.Windows;

namespace CommonUI.Views
{
    /// <summary>
    /// The dialog CP2 shows when it is entered: the devices of the project (or test data); its
    /// DataContext is a ProjectAllocationVM.
    /// </summary>
    public partial class ProjectCreationDlg : Window
    {
        public ProjectCreationDlg()
        {
            InitializeComponent();
        }
    }
}
