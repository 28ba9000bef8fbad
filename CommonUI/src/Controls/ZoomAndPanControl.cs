/*
 * Zooms and pans one content element by giving it a render transform that first shifts by the
 * negated content offset and then scales by ContentScale, so offsets are in unscaled content
 * units. Changes to ContentScale, ContentOffsetX or ContentOffsetY, whether from bindings, code or
 * ZoomTo, go through property callbacks that rewrite the shared transforms and then raise the
 * matching .NET event. ContentViewportWidth and ContentViewportHeight are recomputed when the
 * scale or the control's size changes, but not when offsets change, since panning does not alter
 * how much content fits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CommonUI.Controls
{
    /// <summary>
    /// Shows its content scaled by ContentScale and shifted so that the content point
    /// (ContentOffsetX, ContentOffsetY) is at the top left. ContentViewportWidth/Height tell how
    /// much of the content is in view. The flow view canvas and its mini map sit in one each.
    /// </summary>
    public class ZoomAndPanControl : ContentControl
    {
        /// <summary>
        /// CoerceContentScale clamps ContentScale to MinContentScale..MaxContentScale before the
        /// change callback runs, and the property binds two-way, so a bound source sees zoom
        /// changes made here.
        /// </summary>
        public static readonly DependencyProperty ContentScaleProperty =
            DependencyProperty.Register(nameof(ContentScale), typeof(double), typeof(ZoomAndPanControl),
                new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnContentScaleChanged, CoerceContentScale));

        public static readonly DependencyProperty MinContentScaleProperty =
            DependencyProperty.Register(nameof(MinContentScale), typeof(double), typeof(ZoomAndPanControl), new PropertyMetadata(0.01));

        public static readonly DependencyProperty MaxContentScaleProperty =
            DependencyProperty.Register(nameof(MaxContentScale), typeof(double), typeof(ZoomAndPanControl), new PropertyMetadata(10.0));

        public static readonly DependencyProperty ContentOffsetXProperty =
            DependencyProperty.Register(nameof(ContentOffsetX), typeof(double), typeof(ZoomAndPanControl),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnContentOffsetChanged));

        public static readonly DependencyProperty ContentOffsetYProperty =
            DependencyProperty.Register(nameof(ContentOffsetY), typeof(double), typeof(ZoomAndPanControl),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnContentOffsetChanged));

        /// <summary>
        /// These are written only by UpdateViewport and hold the control's size measured in content
        /// units.
        /// </summary>
        public static readonly DependencyProperty ContentViewportWidthProperty =
            DependencyProperty.Register(nameof(ContentViewportWidth), typeof(double), typeof(ZoomAndPanControl), new PropertyMetadata(0.0));

        public static readonly DependencyProperty ContentViewportHeightProperty =
            DependencyProperty.Register(nameof(ContentViewportHeight), typeof(double), typeof(ZoomAndPanControl), new PropertyMetadata(0.0));

        /// <summary>
        /// There is one instance of each for the control's lifetime, shared by the content's
        /// TransformGroup, so UpdateTransform only changes their values and never reassigns the
        /// content's RenderTransform.
        /// </summary>
        private readonly ScaleTransform scaleTransform = new ScaleTransform();
        private readonly TranslateTransform translateTransform = new TranslateTransform();

        public ZoomAndPanControl()
        {
            // Without clipping, scaled content larger than the control would draw over
            // neighbouring elements.
            ClipToBounds = true;
            SizeChanged += (sender, e) => UpdateViewport();
        }

        public event EventHandler ContentOffsetChanged;

        public event EventHandler ContentScaleChanged;

        public double ContentScale
        {
            get => (double)GetValue(ContentScaleProperty);
            set => SetValue(ContentScaleProperty, value);
        }

        public double MinContentScale
        {
            get => (double)GetValue(MinContentScaleProperty);
            set => SetValue(MinContentScaleProperty, value);
        }

        public double MaxContentScale
        {
            get => (double)GetValue(MaxContentScaleProperty);
            set => SetValue(MaxContentScaleProperty, value);
        }

        public double ContentOffsetX
        {
            get => (double)GetValue(ContentOffsetXProperty);
            set => SetValue(ContentOffsetXProperty, value);
        }

        public double ContentOffsetY
        {
            get => (double)GetValue(ContentOffsetYProperty);
            set => SetValue(ContentOffsetYProperty, value);
        }

        public double ContentViewportWidth
        {
            get => (double)GetValue(ContentViewportWidthProperty);
            set => SetValue(ContentViewportWidthProperty, value);
        }

        public double ContentViewportHeight
        {
            get => (double)GetValue(ContentViewportHeightProperty);
            set => SetValue(ContentViewportHeightProperty, value);
        }

        /// <summary>
        /// Scales and shifts the content so that the rectangle (content coordinates) fills the
        /// control, keeping its aspect.
        /// </summary>
        public void ZoomTo(Rect rect)
        {
            // A zero-size rectangle would divide by zero, and before layout ActualWidth and
            // ActualHeight are zero, so in these cases nothing changes.
            if (rect.Width <= 0 || rect.Height <= 0 || ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }

            // SetCurrentValue keeps the bindings of these properties.
            SetCurrentValue(ContentScaleProperty, Math.Min(ActualWidth / rect.Width, ActualHeight / rect.Height));
            // Because translation comes before scaling, the rectangle's corner in content units
            // becomes the top left. For example, a control of 800x600 and a 400x200 rectangle at
            // (100, 50) give a scale of min(2, 3) = 2 and offsets 100 and 50, so the rectangle
            // fills the width and 400 of the 600 pixels of height.
            SetCurrentValue(ContentOffsetXProperty, rect.X);
            SetCurrentValue(ContentOffsetYProperty, rect.Y);
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (newContent is UIElement element)
            {
                // Order matters here: the translate runs first, so content point p lands at (p -
                // offset) * scale. With offset (100, 50) and scale 2, content point (150, 50)
                // appears at (100, 0).
                var transform = new TransformGroup();
                transform.Children.Add(translateTransform);
                transform.Children.Add(scaleTransform);
                element.RenderTransform = transform;
            }

            // This runs on every content change, so a new element starts at the current scale and
            // offsets.
            UpdateTransform();
        }

        private static object CoerceContentScale(DependencyObject d, object value)
        {
            var control = (ZoomAndPanControl)d;
            // Max is applied after Min, so if MinContentScale exceeds MaxContentScale the result
            // is MaxContentScale. With the defaults of 0.01 and 10, a value of 25 becomes 10.
            return Math.Min(control.MaxContentScale, Math.Max(control.MinContentScale, (double)value));
        }

        private static void OnContentScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ZoomAndPanControl)d;
            // The transform and viewport are updated before the event fires, so handlers read
            // consistent values.
            control.UpdateTransform();
            control.UpdateViewport();
            control.ContentScaleChanged?.Invoke(control, EventArgs.Empty);
        }

        private static void OnContentOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ZoomAndPanControl)d;
            control.UpdateTransform();
            control.ContentOffsetChanged?.Invoke(control, EventArgs.Empty);
        }

        private void UpdateTransform()
        {
            translateTransform.X = -ContentOffsetX;
            translateTransform.Y = -ContentOffsetY;
            scaleTransform.ScaleX = ContentScale;
            scaleTransform.ScaleY = ContentScale;
        }

        private void UpdateViewport()
        {
            // A control 800 pixels wide shows 400 content units at scale 2 and 1600 at scale 0.5.
            SetCurrentValue(ContentViewportWidthProperty, ActualWidth / ContentScale);
            SetCurrentValue(ContentViewportHeightProperty, ActualHeight / ContentScale);
        }
    }
}
