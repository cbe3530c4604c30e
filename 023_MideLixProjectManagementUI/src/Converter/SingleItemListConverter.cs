using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace MideLix.ProjectManagement.UI.Converter
{
    /// <summary>
    /// Shows a selection list in a single-choice control: the list's first item, and back a new list (of the bound
    /// property's type) holding the chosen item.
    /// </summary>
    public class SingleItemListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as IEnumerable)?.Cast<object>().FirstOrDefault();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var list = (IList)Activator.CreateInstance(targetType);
            if (value != null)
            {
                list.Add(value);
            }
            return list;
        }
    }
}
