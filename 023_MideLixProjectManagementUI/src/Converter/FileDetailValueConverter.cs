/*
 * Produces the value shown for a file detail row. The first binding value holds the selected files
 * and the second the expander row model, which reads its value from one file or from a list of
 * files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class FileDetailValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is IProjectFile[] files)
            {
                // With a single file, a Percentage row returns a double parsed with the binding
                // culture, and every other type returns the string as is. For example "42.5" under
                // the invariant culture becomes 42.5.
                if (files.Length == 1)
                {

                    if (values[1] is ExpanderItemModel<IProjectFile> expander)
                    {
                        string value = expander.GetValue(files[0]);
                        if(expander.Type != ExpanderItemModelType.Percentage)
                        {
                            return value;
                        }
                        else
                        {
                            return double.Parse(value,culture);
                        }
                    }
                }
                // With several files the row model must be the IEnumerable form, which is given
                // the files as a list. A model of the other generic type, or an empty array, ends
                // in an empty string.
                if (files.Length > 1)
                {
                    if (values[1] is ExpanderItemModel<IEnumerable<IProjectFile>> expander)
                    {
                        return expander.GetValue(files.ToList());
                    }
                }
            }
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
