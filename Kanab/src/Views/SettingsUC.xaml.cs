using System.Windows.Controls;

namespace Kanab.Views
{
    public partial class SettingsUC : UserControl
    {
        /// <summary>
        /// The product's settings page; KanabProvider sets the SettingsVM as its DataContext.
        /// </summary>
        public SettingsUC() => InitializeComponent();
    }
}
