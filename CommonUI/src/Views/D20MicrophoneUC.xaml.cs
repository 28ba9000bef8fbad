/*
 * WPF user control code-behind; its constructor does nothing beyond loading the XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for D20MicrophoneUC.xaml
    /// </summary>
    public partial class D20MicrophoneUC : UserControl
    {
        public D20MicrophoneUC()
        {
            // This must run before any code touches named elements declared in the markup.
            InitializeComponent();
        }
    }
}
