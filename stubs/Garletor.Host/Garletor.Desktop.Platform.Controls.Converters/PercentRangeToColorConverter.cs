// Stand-in for the studio platform's WPF converter from a completion percentage to its colour.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Garletor.Platform.UI;

namespace Garletor.Desktop.Platform.Controls.Converters
{
    public class PercentRangeToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double.TryParse(value?.ToString(), NumberStyles.Any, culture ?? CultureInfo.CurrentCulture, out var percent);
            if (percent >= 100)
            {
                return new SolidColorBrush(DefaultMediaColorTable.ApprovedTranslation);
            }
            return new SolidColorBrush(percent > 0 ? DefaultMediaColorTable.Translated : DefaultMediaColorTable.Unspecified);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
