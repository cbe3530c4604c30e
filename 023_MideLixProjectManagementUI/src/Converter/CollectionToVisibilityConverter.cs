/*
 * Maps a bound collection to Visible when it holds at least one item and to Collapsed otherwise,
 * so an element shows only while the list has content.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class CollectionToVisibilityConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, a value that is not an ICollection (such as a plain IEnumerable), and an empty
            // collection all fall through to Collapsed.
            if (value is ICollection collection && collection.Count > 0)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
