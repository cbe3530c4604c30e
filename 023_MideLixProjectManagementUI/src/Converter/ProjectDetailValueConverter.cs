/*
 * Reads a project detail value by applying the expander row model (second binding value) to the
 * project (first binding value).
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class ProjectDetailValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is IProject project)
            {
                if (values[1] is ExpanderItemModel<IProject> expander)
                {
                    string value = expander.GetValue(project);
                    // Percentage rows become a double parsed with the binding culture and other
                    // types stay strings; inputs of the wrong type give an empty string.
                    object returnValue = (expander.Type == ExpanderItemModelType.Percentage) ? double.Parse(value, culture) : value;
                    return returnValue;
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
