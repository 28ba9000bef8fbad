/*
 * Draws dashed placeholder shadows as adorners over a UI element and moves them. Every overload
 * ends in one that sizes the shadow from MarginBound, adds it to the element's adorner layer and
 * returns it for later moves.
 */
using CommonUI.Controls;
using CommonUI.Models;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CommonUI.Helpers
{
    public class DropShadowHelper
    {
        public DropShadow CreateDropShadow(UIElement toElement, FrameworkElement shadow, Size size, Point position)
        {
            return CreateDropShadow(toElement, shadow, new ObjectBound { MarginBound = new Rect(position, size) });
        }

        public DropShadow CreateDropShadow(UIElement toElement, ObjectBound shadowBound)
        {
            FrameworkElement shadow = new Rectangle { StrokeDashArray = new DoubleCollection { 3 }, Stroke = FlowViewUIConstants.GHOSTED_COLOR, StrokeThickness = 1 };
            return CreateDropShadow(toElement, shadow, shadowBound);
        }

        public DropShadow CreateDropShadow(UIElement toElement, FrameworkElement shadow, ObjectBound shadowBound)
        {
            shadow.Width = shadowBound.MarginBound.Width;
            shadow.Height = shadowBound.MarginBound.Height;

            // The element must sit under an adorner layer in the visual tree, or no layer is found
            // to add the shadow to.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(toElement);
            DropShadow adorner = new DropShadow(shadow, toElement, shadowBound);
            adornerLayer.Add(adorner);

            return adorner;
        }

        internal void MoveChannelDropShadow(DropShadow adorner, Point position, double ratio)
        {
            // Shifts left by half the body width so the shadow centres on the point; position
            // (100, 40) with width 60 gives (70, 40).
            var extraPos = new Point(position.X - (adorner.ObjBound.BodyBound.Width / 2), position.Y);
            adorner.Move(extraPos, ratio);
        }
    }
}
