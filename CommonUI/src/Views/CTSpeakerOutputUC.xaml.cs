/*
 * WPF user control code-behind whose constructor only builds the control from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for CTSpeakerOutputUC.xaml
    /// </summary>
    public partial class CTSpeakerOutputUC : UserControl
    {
        public CTSpeakerOutputUC()
        {
            // Named elements from the XAML stay null until this generated call assigns them.
            InitializeComponent();
        }
    }
}
