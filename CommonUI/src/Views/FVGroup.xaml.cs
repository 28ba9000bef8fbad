/*
 * Code-behind for a group user control, whose constructor just calls InitializeComponent to build
 * its content and wire names from the markup.
 */
using System.Windows;
using System.Windows.Controls;
using CommonUI.ViewModels;
using System.Windows.Media.Animation;
using BusinessModels;
using System.Windows.Controls.Primitives;
using Common;
using CommonUI.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for FVGroup.xaml
    /// </summary>
    public partial class FVGroup : UserControl
    {
        public FVGroup()
        {
            InitializeComponent();
        }
    }
}
