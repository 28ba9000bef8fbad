/*
 * WPF user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace CommonUI.Views {

    public partial class VoipDevicePropertiesUC : UserControl {
        public VoipDevicePropertiesUC() {
            InitializeComponent();
        }
    }
}
