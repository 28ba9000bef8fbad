/*
 * WPF user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace CommonUI.Views {

    public partial class AllocationMetterUC : UserControl {
        public AllocationMetterUC() {
            InitializeComponent();
        }
    }
}
