/*
 * Decides whether the project files area is shown, from three binding values in this order: the
 * file rows, the group rows and an overview flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class ProjectFilesToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The overview flag takes priority: when it is true the area collapses whatever the
            // collections hold.
            if (values[2] is bool isOverview && isOverview)
            {
                return Visibility.Collapsed;
            }
            if (values[0] is ObservableCollection<IProjectFileDataGridItemModel> files)
            {
                if (values[1] is ObservableCollection<IProjectFileDataGridItemModel> group)
                {
                    // Collapses only when both values are ObservableCollections and both are
                    // empty. If either has a row, or either value is of another type, the area
                    // stays visible.
                    if (!files.Any() && !group.Any())
                    {
                        return Visibility.Collapsed;
                    }
                }
            }
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    
}
