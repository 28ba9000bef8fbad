/*
 * Static point utilities: grid snapping behind a global switch, Euclidean distance, and point
 * comparison after rounding to two decimals, so that nearly identical coordinates count as the
 * same spot.
 */
using System;
using System.Windows;

namespace CommonUI.Helpers
{
    internal class Geometry
    {
        /// <summary>
        /// A process-wide switch shared by every caller; when false, SnapToGrid returns the point
        /// unchanged.
        /// </summary>
        public static bool IsShowingGrid { get; set; } = true;

        public static Point SnapToGrid(Point point)
        {
            if (IsShowingGrid)
            {
                double ticklength = 10;
                // Rounds to the nearest multiple of 10 with Math.Round's default to-even midpoint
                // rule. For example, (23.4, 35) gives (20, 40), and 25 gives 20 rather than 30.
                double x = ticklength * Math.Round((float)point.X / ticklength);
                double y = ticklength * Math.Round((float)point.Y / ticklength);
                return new Point(Math.Round(x, 2), Math.Round(y, 2));
            }
            else
            {
                return point;
            }
        }

        public static double GetDistance(Point p1, Point p2)
        {
            return (p2 - p1).Length;
        }

        public static bool AreEqualPoints(Point p1, Point p2)
        {
            Point normalizedP1 = NormalizePoint(p1);
            Point normalizedP2 = NormalizePoint(p2);

            // Rounding happens before comparing, so 10.004 and 10.001 are equal (both 10.00), but
            // 10.004 and 10.006 are not (10.00 and 10.01).
            return normalizedP1.Equals(normalizedP2);
        }

        public static Point NormalizePoint(Point p)
        {
            return new Point(RoundDouble(p.X), RoundDouble(p.Y));
        }

        private static double RoundDouble(double value)
        {
            // In DPI-Aware mode, mouse-up points sometimes don't equal to mouse-down points
            // Let's round values for comparison
            return Math.Round(value, 2);
        }
    }
}
