/*
 * Code-behind of the actions control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace Kanab.Views
{
    public partial class KanabActionsUC : UserControl
    {
        public KanabActionsUC() => InitializeComponent();
    }
}
