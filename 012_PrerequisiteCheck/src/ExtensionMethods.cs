/*
 * Forces a WPF element to repaint by synchronously running an empty delegate on its dispatcher at
 * Render priority.
 */
using System.Windows;
using System.Windows.Threading;

namespace PrerequisiteCheck
{
    public static class ExtensionMethods
    {
        private static readonly System.Action EmptyDelegate = delegate { };

        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }
    }
}
