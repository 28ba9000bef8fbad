/*
 * Grows a size side by side: widths add, and height becomes the taller one.
 */
using System;
using System.Windows;

namespace CommonUI.Helpers
{
    public static class Extension
    {
        public static Size Increase(this Size original, Size increaseBy)
        {
            // Size is a struct copy, so editing original leaves the caller's value alone; (10, 5)
            // increased by (3, 8) gives (13, 8).
            original.Height = Math.Max(original.Height, increaseBy.Height);
            original.Width += increaseBy.Width;
            
            return new Size(original.Width, original.Height);
        }

        public static Size Increase(this Size original, double width, double height)
        {
            original.Height = Math.Max(original.Height, height);
            original.Width += width;

            return new Size(original.Width, original.Height);
        }
    }
}
