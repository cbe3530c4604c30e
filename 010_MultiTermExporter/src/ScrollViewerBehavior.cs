/*
 * Provides an attached AutoScrollToEnd property that keeps a ScrollViewer pinned to the bottom as
 * its content grows.
 */
using System.Windows;
using System.Windows.Controls;

namespace MultiTermExporter;

public static class ScrollViewerBehavior
{
    public static readonly DependencyProperty AutoScrollToEndProperty =
        DependencyProperty.RegisterAttached(
            "AutoScrollToEnd",
            typeof(bool),
            typeof(ScrollViewerBehavior),
            new PropertyMetadata(false, OnAutoScrollToEndChanged));

    public static bool GetAutoScrollToEnd(DependencyObject obj)
    {
        return (bool)obj.GetValue(AutoScrollToEndProperty);
    }

    public static void SetAutoScrollToEnd(DependencyObject obj, bool value)
    {
        obj.SetValue(AutoScrollToEndProperty, value);
    }

    /// <summary>
    /// Only ScrollViewer targets react. Because the callback runs only when the value actually
    /// changes, the handler is attached once and detached on false.
    /// </summary>
    private static void OnAutoScrollToEndChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ScrollViewer scrollViewer)
        {
            if (e.NewValue is bool autoScroll && autoScroll)
            {
                scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
            }
            else
            {
                scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
            }
        }
    }

    private static void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // Only growth of the content extent triggers this. User scrolling leaves the extent
        // unchanged, and the ScrollChanged raised by ScrollToEnd has no extent change, so the
        // handler does not loop.
        if (e.ExtentHeightChange > 0)
        {
            var scrollViewer = sender as ScrollViewer;
            scrollViewer?.ScrollToEnd();
        }
    }
}
