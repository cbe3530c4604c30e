using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Helper for setting focus behaviour on a visual tree
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class FocusHelper
    {
        /// <summary>
        /// Sets focusable and tab stop
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="isFocusable"></param>
        public static void SetFocusableAndTabStop(DependencyObject parent, bool isFocusable)
        {
            // Non-UIElement nodes are left untouched but their children are still walked.
            if (parent is UIElement uiElement)
            {
                uiElement.Focusable = isFocusable;
                
                if (uiElement is Control control)
                {
                    // Tab stop follows focusability so keyboard tabbing skips exactly the elements
                    // that cannot take focus.
                    control.IsTabStop = isFocusable;
                }
            }

            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (var i = 0; i < childrenCount; i++)
            {
                // Recursion covers the whole visual tree below the parent, so it reaches only
                // elements already realized.
                SetFocusableAndTabStop(VisualTreeHelper.GetChild(parent, i), isFocusable);
            }
        }
    }
}
