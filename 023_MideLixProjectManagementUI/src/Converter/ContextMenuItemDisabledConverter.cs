/*
 * Multi-value converter that takes a MenuItem as its first binding value and returns a bool:
 * whether an IManagerFileCommand on that item, or on one of its direct children, is visible.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class ContextMenuItemDisabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var menu = values[0] as MenuItem;
            if (menu != null)
            {
                // When the item's own command is an IManagerFileCommand, its IsVisible decides the
                // result outright and the children are not checked.
                if (menu.Command != null)
                {
                    var cmd = menu.Command as IManagerFileCommand;
                    if (cmd != null)
                    {
                        return cmd.IsVisible;
                    }
                }
                // For a parent item one visible child command is enough; only direct children are
                // checked, not deeper submenus.
                foreach (var item in menu.Items)
                {
                    var menuItem = item as MenuItem;
                    if (menuItem != null && menuItem.Command != null)
                    {
                        var cmd = menuItem.Command as IManagerFileCommand;
                        if (cmd != null && cmd.IsVisible)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            // When the first value is not a MenuItem the result is false.
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
