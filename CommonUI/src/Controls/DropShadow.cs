using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using CommonUI.Models;

namespace CommonUI.Controls
{
    /// <summary>
    /// Ghost outline drawn in the adorner layer above the canvas while something is dragged onto
    /// it. The shadow element is placed at the margin bound of ObjBound, in the adorned element's
    /// coordinates.
    /// </summary>
    public class DropShadow : Adorner, IDisposable
    {
        private readonly FrameworkElement shadow;

        public DropShadow(FrameworkElement shadow, UIElement adornedElement, ObjectBound bound)
            : base(adornedElement)
        {
            this.shadow = shadow;
            ObjBound = bound;
            IsHitTestVisible = false;
            AddVisualChild(shadow);
        }

        public ObjectBound ObjBound { get; }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return shadow;
        }

        /// <summary>
        /// Puts the body of the shadow at the given canvas position. The adorner layer already
        /// applies the canvas zoom, so the ratio needs no handling here.
        /// </summary>
        public void Move(Point position, double ratio)
        {
            ObjBound.MoveBodyBound(position);
            InvalidateArrange();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            shadow.Measure(constraint);
            return base.MeasureOverride(constraint);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            shadow.Arrange(new Rect(ObjBound.MarginBound.TopLeft, new Size(shadow.Width, shadow.Height)));
            return finalSize;
        }

        /// <summary>
        /// Takes the shadow off the adorner layer.
        /// </summary>
        public void Dispose()
        {
            AdornerLayer.GetAdornerLayer(AdornedElement)?.Remove(this);
        }
    }
}
