/*
 * Attaches a fixed width to a GridViewColumn as an attached double property, and reports whether a
 * column has that width set locally. The check and the nullable read use LayoutColumn's helpers,
 * which look only at the local value. A width that comes from a style or from the default does not
 * count as fixed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.AttachedProperties
{
    public sealed class FixedColumn : LayoutColumn
    {
        /// <summary>
        /// With only a private constructor no instance can be made, so every member is used
        /// statically.
        /// </summary>
        private FixedColumn() { }

        /// <summary>
        /// The property is registered without metadata, so GetWidth on a column that has no Width
        /// set returns 0.0. IsFixedColumn and GetFixedWidth read the local value instead, so that
        /// case stays distinguishable.
        /// </summary>
        public static readonly DependencyProperty WidthProperty = DependencyProperty.RegisterAttached("Width", typeof(double), typeof(FixedColumn));

        public static double GetWidth(DependencyObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            return (double)obj.GetValue(WidthProperty);
        }

        public static void SetWidth(DependencyObject obj, double width)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            obj.SetValue(WidthProperty, width);
        }

        public static bool IsFixedColumn(GridViewColumn column)
        {
            if (column == null)
            {
                return false;
            }

            return HasPropertyValue(column, WidthProperty);
        }

        public static double? GetFixedWidth(GridViewColumn column)
        {
            return GetColumnWidth(column, WidthProperty);
        }

        /// <summary>
        /// The column passed in is returned after SetWidth, which throws on null.
        /// </summary>
        public static GridViewColumn ApplyWidth(GridViewColumn gridViewColumn, double width)
        {
            SetWidth(gridViewColumn, width);
            return gridViewColumn;
        }
    }
}
