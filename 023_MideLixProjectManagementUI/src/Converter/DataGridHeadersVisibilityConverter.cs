/*
 * Chooses DataGrid header visibility from a list of file row models and a string parameter that
 * says which grid is asking.
 */
using Garletor.TranslationStudio.Api.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class DataGridHeadersVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IList<IProjectFileDataGridItemModel> list = value as IList<IProjectFileDataGridItemModel>;
            if (list != null)
            {
                string isGroup = parameter as string;
                if (isGroup != null)
                {
                    // The parameter is matched case-sensitively: with "True", an empty list hides
                    // the headers; with "False", a non-empty list hides them. So an empty list
                    // with "False" still shows them.
                    if (!list.Any() && isGroup.Equals("True"))
                    {
                        return DataGridHeadersVisibility.None;
                    }
                    if (list.Any() && isGroup.Equals("False"))
                    {
                        return DataGridHeadersVisibility.None;
                    }
                }
            }
            // Every other case shows all headers, including a value that is not a list of row
            // models and a parameter that is missing or not a string.
            return DataGridHeadersVisibility.All;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
