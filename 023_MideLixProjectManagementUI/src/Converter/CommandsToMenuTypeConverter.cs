/*
 * Chooses a MenuType from a bound command list: more than one command gives MultipleCommands and
 * exactly one gives NoButtons.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace MideLix.ProjectManagement.UI.Converter;

public class CommandsToMenuTypeConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is MenuControlCommandModelList list && list.Any())
			return list.Count > 1 ? MenuType.MultipleCommands : MenuType.NoButtons;
		// Null, an empty list or a value of another type yields null rather than a MenuType.
		return null;
	}

	object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
