/*
 * Code-behind that only loads this control's XAML via InitializeComponent.
 */
using System.Windows.Controls;

namespace CommonUI.Views
{
    public partial class StandardMicrophoneUC : UserControl
    {
        public StandardMicrophoneUC()
        {
            InitializeComponent();
        }
    }
}
