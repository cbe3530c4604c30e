// Stand-in for the studio platform's WPF converter from a boolean to one of two values.
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.Desktop.Platform.Controls.Converters
{
    public class BooleanConverter<T> : IValueConverter
    {
        public BooleanConverter(T trueValue, T falseValue)
        {
            True = trueValue;
            False = falseValue;
        }

        public T True { get; set; }

        public T False { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool flag && flag ? True : False;

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is T typed && Equals(typed, True);
    }
}
