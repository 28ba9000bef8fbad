/*
 * Code-behind of a user control whose constructor only loads its XAML content.
 */
using System.Windows.Controls;

namespace Kanab
{
    public partial class ContextBarUC : UserControl
    {
        public ContextBarUC() => InitializeComponent();
    }
}
