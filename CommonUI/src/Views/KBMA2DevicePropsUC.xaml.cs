using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for KBMA2DevicePropsUC.xaml
    /// </summary>
    public partial class KBMA2DevicePropsUC : UserControl
    {
        public KBMA2DevicePropsUC()
        {
            // Named XAML elements are null until this loads the layout.
            InitializeComponent();
        }

    }
}
