/*
 * Code-behind for a gating-group user control: the constructor loads the markup, and the markup
 * connects its size, data-context, lost-focus and group-body mouse events to the handlers below.
 */
using System.Windows;
using System.Windows.Controls;
using CommonUI.ViewModels;
using System.Windows.Media.Animation;
using System.Windows.Input;
using BusinessModels;
using System.Windows.Controls.Primitives;
using Common;
using CommonUI.Controls;
using DataModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for FVGatingGroup.xaml
    /// </summary>
    public partial class FVGatingGroup : UserControl
    {
        public FVGatingGroup()
        {
            // This must run first, since it creates the elements whose events are routed to the
            // handlers in this class.
            InitializeComponent();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void GroupBody_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void GroupBody_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void GroupBody_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Because e.Handled is left unset, the left-button press keeps bubbling to parent
        /// elements.
        /// </summary>
        private void GroupBody_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Preview events tunnel down first; not marking this one handled lets the bubbling
        /// MouseLeftButtonUp still be raised afterwards.
        /// </summary>
        private void GroupBody_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
