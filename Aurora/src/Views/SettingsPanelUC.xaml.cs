using System.Windows.Controls;
using CommonUI.Interfaces;

namespace Aurora.Views
{
    /// <summary>
    /// The Settings tab: the list of settings pages (BaseUIProvider.SettingItems, the general one
    /// first) and the chosen page.
    /// </summary>
    public partial class SettingsPanelUC : UserControl
    {
        public SettingsPanelUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A page's view is created when it is first chosen; with none chosen, the first is shown.
        /// </summary>
        private void SettingsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(settingsList.SelectedItem is ISettings settings))
            {
                if (settingsList.Items.Count > 0)
                {
                    settingsList.SelectedIndex = 0;
                }

                return;
            }

            settings.LoadView();
            settingsContent.Content = settings.ViewContent?.Value;
        }
    }
}
