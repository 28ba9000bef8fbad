/*
 * WPF user control whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for OutputReferencePropertiesUC.xaml
    /// </summary>
    public partial class OutputReferencePropertiesUC : UserControl
    {
        public OutputReferencePropertiesUC()
        {
            // Builds the XAML-declared elements; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
