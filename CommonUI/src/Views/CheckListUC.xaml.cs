/*
 * Code-behind of a user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace CommonUI.Views {

    public partial class CheckListUC : UserControl {
        public CheckListUC() {
            InitializeComponent();
        }
    }
}
