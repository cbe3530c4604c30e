/*
 * A multi-value converter that shows an element when any command model in the first bound value is
 * an IManagerFileCommand with IsVisible set, and collapses it otherwise; only values[0] is read.
 */
using System;
using System.Linq;
using System.Windows;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using System.Globalization;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Converter;

public class CommandToVisibilityConverter : System.Windows.Data.IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // A missing list, a value of another type or an empty list goes straight to Collapsed.
        if (values[0] is MenuControlCommandModelList list && list.Any())
        {
            foreach (var commandModel in list)
            {
                // Returns on the first visible match; commands of other types are skipped and
                // never count as visible.
                if(commandModel.Command is IManagerFileCommand command && command.IsVisible)
                {
                    return Visibility.Visible;
                }
            }
        }
        return System.Windows.Visibility.Collapsed;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
