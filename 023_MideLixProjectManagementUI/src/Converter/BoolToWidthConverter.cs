/*
 * Turns a bool binding into a width: true gives ExpandedWidth, false gives 0, and converting back
 * is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class BoolToWidthConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to 300 and is read on every Convert call, so it can be set per converter
        /// instance.
        /// </summary>
        public double ExpandedWidth { get; set; } = 300;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? ExpandedWidth : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
