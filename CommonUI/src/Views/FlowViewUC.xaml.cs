/*
 * Flow view user control code-behind; the constructor's one step, InitializeComponent, creates the
 * elements and bindings declared in the matching markup file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using ViewModelSupport;
using CommonUI.ViewModels;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for FlowViewUC.xaml
    /// </summary>
    public partial class FlowViewUC : UserControl
    {
        public FlowViewUC()
        {
            InitializeComponent();
        }

    }
}
