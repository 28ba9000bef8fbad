/*
 * Shared helpers for attached-column types that read a column's locally set value of a property. A
 * value counts only when it is set locally and its runtime type exactly equals the property's
 * declared type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.AttachedProperties
{
    public abstract class LayoutColumn
    {

        protected static bool HasPropertyValue(GridViewColumn column, DependencyProperty dp)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }

            if (dp == null)
            {
                throw new ArgumentNullException(nameof(dp));
            }

            // ReadLocalValue returns DependencyProperty.UnsetValue when nothing is set locally.
            // That sentinel's type is not the property's type, so the test fails and the result is
            // false.
            var value = column.ReadLocalValue(dp);
            if (value != null && value.GetType() == dp.PropertyType)
            {
                return true;
            }

            return false;
        }

        protected static double? GetColumnWidth(GridViewColumn column, DependencyProperty dp)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }

            if (dp == null)
            {
                throw new ArgumentNullException(nameof(dp));
            }

            var value = column.ReadLocalValue(dp);
            if (value != null && value.GetType() == dp.PropertyType)
            {
                // The unboxing cast needs dp to be a double-typed property, and callers pass only
                // such properties. An unset value never reaches here and gives null instead.
                return (double)value;
            }

            return null;
        }
    }
}
