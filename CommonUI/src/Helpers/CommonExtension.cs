/*
 * Adds scaling of a WPF point, multiplying both coordinates by one factor.
 */
using System.Windows;

namespace CommonUI.Helpers
{
    public static class CommonExtension
    {
        public static Point Multiply(this Point point, double extra)
        {
            return new Point(point.X * extra, point.Y * extra);
        }
    }
}
