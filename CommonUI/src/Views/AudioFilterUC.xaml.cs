/*
 * Code-behind for an audio filter editor in which the user drags filter nodes and bandwidth
 * handles with the mouse, with the results written into FilterVM view models. A drag starts on
 * mouse-down by capturing the mouse and selecting the node. It continues in mouse-move only while
 * the capture holds, and ends on mouse-up when the capture is released. Grid size changes are
 * passed to the AudioFilterVM data context. When keyboard focus leaves the control and all its
 * children, a bubbling AudioFilterLostFocus event is raised.
 */
namespace CommonUI.Views
{
    using System;

    using CommonUI.ViewModels;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for AudioFilterUC.xaml
    /// </summary>
    public partial class AudioFilterUC : UserControl
    {
        /// <summary>
        /// Because the event bubbles, any ancestor can handle it without holding a reference to
        /// this control.
        /// </summary>
        public static readonly RoutedEvent AudioFilterLostFocusEvent = EventManager.RegisterRoutedEvent("AudioFilterLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AudioFilterUC));

        // local stored information
        private decimal _bandwidthClick;
        /// <summary>
        /// Together with _bandwidthClick, this records the bandwidth and pointer position at
        /// bandwidth mouse-down. Mouse-move measures the drag from this anchor, not from the
        /// previous move.
        /// </summary>
        private Point _bandwidthMouseDownPoint;        

        public AudioFilterUC()
        {
            InitializeComponent();
            IsKeyboardFocusWithinChanged += AudioFilter_IsKeyboardFocusWithinChanged;
        }

        public event RoutedEventHandler AudioFilterLostFocus
        {
            add { AddHandler(AudioFilterLostFocusEvent, value); }
            remove { RemoveHandler(AudioFilterLostFocusEvent, value); }
        }

        private void AudioFilter_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change from true to false counts. Focus moving between children keeps
            // IsKeyboardFocusWithin true and raises nothing.
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                RaiseEvent(new RoutedEventArgs(AudioFilterLostFocusEvent, this));
            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it from bubbling on to ancestor elements.
            e.Handled = true;
        }

        /// <summary>
        /// Moves the captured filter node along with the mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterNode_MouseMove(object sender, MouseEventArgs e)
        {
            if (((UIElement)sender).IsMouseCaptured)
            {
                // Sets the node's margin so that its centre sits under the pointer. For example, a
                // 20 by 20 node with the pointer at (100, 50) in MainGrid gets a left margin of 90
                // and a top margin of 40.
                var mousePoint = e.MouseDevice.GetPosition(MainGrid);                
                var target = sender as FrameworkElement;
                ((FilterVM)target.DataContext).NodeMargin = new Thickness(mousePoint.X - target.Width / 2.0, mousePoint.Y - target.Height / 2.0, 0, 0);
            }
        }

        private void FilterNode_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((UIElement)sender).ReleaseMouseCapture();
        }

        /// <summary>
        /// Capturing the mouse keeps mouse-move and mouse-up events coming to this node even after
        /// the pointer leaves it. A null sender throws ArgumentNullException.
        /// </summary>
        public void FilterNode_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((UIElement)sender ?? throw new ArgumentNullException(nameof(sender))).CaptureMouse();
            if (((FrameworkElement)sender).DataContext is FilterVM target)
            {
                target.NodeSelected();
            }
        }

        /// <summary>
        ///    the main grid updated with its new size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Does nothing when the data context is not an AudioFilterVM.
            if (DataContext is AudioFilterVM vm)
            {
                vm.SizeChanged(e.NewSize.Width, e.NewSize.Height);
            }
        }

        private void BandwidthAdjust_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _bandwidthMouseDownPoint = e.MouseDevice.GetPosition(MainGrid);
            ((UIElement)sender).CaptureMouse();
            if (((FrameworkElement)sender).DataContext is FilterVM target)
            {
                _bandwidthClick = target.Bandwidth;
                target.NodeSelected();
            }

        }

        private void BandwidthAdjust_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((UIElement)sender).ReleaseMouseCapture();
        }

        private void BandwidthAdjust_MouseMove(object sender, MouseEventArgs e)
        {
            if (((UIElement)sender).IsMouseCaptured)
            {
                var mousePoint = e.MouseDevice.GetPosition(MainGrid);
                // Each pixel of horizontal drag changes the bandwidth by 0.05. The starting
                // bandwidth times 20 gives a step count, and the drag distance plus 1 is added to
                // it. The sum is clamped to 1..100 and multiplied by 0.05, so the bandwidth stays
                // between 0.05 and 5. Example: starting at 1.0 and moving 10 pixels right gives 20
                // + 10 + 1 = 31 steps, so a bandwidth of 1.55.
                var bandWidthPoint = (double)(_bandwidthClick * 20);
                var newN = mousePoint.X + bandWidthPoint - _bandwidthMouseDownPoint.X + 1;
                if (newN < 1)
                {
                    newN = 1;
                }
                else if (newN > 100)
                {
                    newN = 100;
                }
                ((FilterVM)(sender as FrameworkElement).DataContext).Bandwidth = (decimal)(newN * 0.05);
            }
        }

		/// <summary>
		/// Disposes the data context when it implements IDisposable, and does nothing otherwise.
		/// </summary>
		public void Dispose()
        {
            (DataContext as IDisposable)?.Dispose();
        }
    }
    
}
