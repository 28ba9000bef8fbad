using System.Windows;
using System.Windows.Controls;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for FaderUC.xaml
    /// </summary>
    public partial class FaderUC : UserControl
    {
    public FaderUC()
    {
        // statusButtonMute, gainControl and the meter are null until this call runs.
        InitializeComponent();
    }
}
}
