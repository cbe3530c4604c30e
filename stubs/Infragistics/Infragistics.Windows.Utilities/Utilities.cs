// Stand-in for the Infragistics WPF utilities: finds an element of a type in a control's template.
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows.Utilities
{
    public static class Utilities
    {
        public static T GetTemplateChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent is FrameworkElement element)
            {
                element.ApplyTemplate();
            }
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? GetTemplateChild<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
