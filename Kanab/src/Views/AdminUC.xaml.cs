/*
 * Code-behind of the admin user control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace Kanab.Views
{
    public partial class AdminUC : UserControl
    {
        public AdminUC() => InitializeComponent();
    }
}
