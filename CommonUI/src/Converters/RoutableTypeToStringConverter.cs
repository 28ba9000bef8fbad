using System;
using System.Globalization;
using System.Windows.Data;
using Common.Enumerations;
using CommonUI.Helpers;

namespace CommonUI.Converters
{
    /// <summary>
    /// Shows a routable type (ERoutableType) or a channel type (EConcreteRoutableType) under its
    /// label in the current culture, through ResourceConverter.
    /// </summary>
    public class RoutableTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is ERoutableType routableType ? ResourceConverter.RoutableTypeToCurrentCultureString(routableType)
                : ResourceConverter.ConcreteRoutableToCurrentCultureString((EConcreteRoutableType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
