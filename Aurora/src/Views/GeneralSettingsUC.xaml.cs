using System.Windows.Controls;

namespace Aurora.Views
{
    /// <summary>
    /// The program's general settings; its DataContext is the GeneralSettingsVM.
    /// </summary>
    public partial class GeneralSettingsUC : UserControl
    {
        public GeneralSettingsUC()
        {
            InitializeComponent();
        }
    }
}
