using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for D20DevicePropsUC.xaml
    /// </summary>
    public partial class D20DevicePropsUC : UserControl
    {
        public D20DevicePropsUC()
        {
            // Loads the markup, which holds only an empty Grid, so no named fields exist.
            InitializeComponent();
        }
    }
}
