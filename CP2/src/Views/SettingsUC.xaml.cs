using System.Windows.Controls;

namespace CP2.Views
{
    /// <summary>
    /// Interaction logic for SettingsUC.xaml
    /// </summary>
    public partial class SettingsUC : UserControl
    {
        /// <summary>
        /// Builds SettingsUC.xaml content; CP2Provider assigns MainVM.SettingsVM as DataContext.
        /// </summary>
        public SettingsUC()
        {
            InitializeComponent();
        }
    }
}
