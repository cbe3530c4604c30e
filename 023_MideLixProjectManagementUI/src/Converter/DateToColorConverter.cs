/*
 * Colours a date by urgency: past dates red, dates up to five days away orange, later dates and
 * non-date values gray.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Garletor.Platform.UI;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class DateToColorConverter:IValueConverter
    {
        private const int MinimumDaysRemainingForWarning = 5;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                if (date < DateTime.Now)
                {
                    return new SolidColorBrush(DefaultMediaColorTable.MutedRed);
                }
                // TimeSpan.Days drops the hours, so a date 5 days 23 hours away gives 5 and turns
                // orange, while one 6 days away stays gray. DateTime.Now is read twice, so the two
                // checks use slightly different instants.
                if ((date- DateTime.Now).Days <= MinimumDaysRemainingForWarning)
                {
                    return new SolidColorBrush(DefaultMediaColorTable.DarkOrange);
                }
                return new SolidColorBrush(DefaultMediaColorTable.TextGray);
            }
            return new SolidColorBrush(DefaultMediaColorTable.TextGray);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
