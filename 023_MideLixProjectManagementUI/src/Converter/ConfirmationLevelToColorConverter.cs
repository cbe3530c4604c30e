/*
 * Maps a ConfirmationLevel binding value to a new SolidColorBrush in the DefaultMediaColorTable
 * colour for that level; conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Garletor.Core.Globalization;
using Garletor.Platform.UI;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class ConfirmationLevelToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a ConfirmationLevel, null included, gets the Unspecified
            // brush, so the bound element always receives a brush and never null.
            if (value is ConfirmationLevel)
            {
                var confirmationLevel = (ConfirmationLevel) value;
                // Each case builds a fresh brush on every call, so bound elements never share one
                // brush instance.
                switch (confirmationLevel)
                {
                    
                    case ConfirmationLevel.Unspecified:
                        return new SolidColorBrush(DefaultMediaColorTable.Unspecified);
                    case ConfirmationLevel.Draft:
                        return new SolidColorBrush(DefaultMediaColorTable.Draft);
                    case ConfirmationLevel.Translated:
                        return new SolidColorBrush(DefaultMediaColorTable.Translated);
                    case ConfirmationLevel.RejectedTranslation:
                        return new SolidColorBrush(DefaultMediaColorTable.RejectedTranslation);
                    case ConfirmationLevel.ApprovedTranslation:
                        return new SolidColorBrush(DefaultMediaColorTable.ApprovedTranslation);
                    case ConfirmationLevel.RejectedSignOff:
                        return new SolidColorBrush(DefaultMediaColorTable.RejectedSignOff);
                    case ConfirmationLevel.ApprovedSignOff:
                        return new SolidColorBrush(DefaultMediaColorTable.ApprovedSignOff);
                    // A value outside the named levels, such as an integer cast to the enum, falls
                    // back to the Unspecified colour.
                    default:
                        return new SolidColorBrush(DefaultMediaColorTable.Unspecified);
                }
            }
            else
            {
                return new SolidColorBrush(DefaultMediaColorTable.Unspecified);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing tells WPF to leave the source unchanged when the target changes.
            return Binding.DoNothing;
        }
    }
}
