/*
 * Grid user control code-behind that gives keyboard focus to the control itself and to its channel
 * edit box as each finishes loading.
 */
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    public partial class CellGridUC : UserControl
    {
        public CellGridUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A sender that is not a TextBox casts to null, so the Focus call is skipped.
        /// </summary>
        private void editChannelBox_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as TextBox)?.Focus();
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as FrameworkElement)?.Focus();
        }
    }
}
