/*
 * Code-behind for a hover-dimming user control, constructed solely through InitializeComponent,
 * which loads and connects the elements declared in its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ViewModelSupport;
using CommonUI.ViewModels;
using BusinessModels;
using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HoverDimmingUC.xaml
    /// </summary>
    public partial class HoverDimmingUC : UserControl
    {
        public HoverDimmingUC()
        {
            InitializeComponent();
        }
    }
}
