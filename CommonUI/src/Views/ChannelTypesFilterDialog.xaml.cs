using System.Windows;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for ChannelTypesFilterDialog.xaml
    /// </summary>
    public partial class ChannelTypesFilterDialog : Window
    {
        public ChannelTypesFilterDialog()
        {
            InitializeComponent();
        }
    }
}
