/*
 * Code-behind for a channel user control; the constructor only runs InitializeComponent, which
 * builds the markup-defined content and attaches its named elements.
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
    /// Interaction logic for FVChannel.xaml
    /// </summary>
    public partial class FVChannel : UserControl
    {
        public FVChannel()
        {
            InitializeComponent();
        }
    }
}
