/*
 * User control whose constructor loads its XAML-defined content through InitializeComponent.
 */
using System.Windows.Controls;

namespace CP2.Views
{
    /// <summary>
    /// AdminUC.xaml
    /// </summary>
    public partial class AdminUC : UserControl
    {
        public AdminUC()
        {
            InitializeComponent();
        }
    }
}
