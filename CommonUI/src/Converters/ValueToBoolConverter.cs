using System;
using System.Globalization;
using System.Windows.Data;

namespace CommonUI.Converters
{
    /// <summary>
    /// Joins a radio button of a group to one value of a property: the button is checked while the
    /// property equals the ConverterParameter, and checking it sets the property to that value. The
    /// parameter ("3", "True" or an x:Static enum member) is converted to the property's type.
    /// </summary>
    public class ValueToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Equals(System.Convert.ChangeType(parameter, value.GetType(), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Unchecking a button leaves the property alone; the button checked with it sets it.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? System.Convert.ChangeType(parameter, targetType, CultureInfo.InvariantCulture) : Binding.DoNothing;
        }
    }
}
