// Stand-in for the Infragistics WPF date editor: a text box for the date and a drop-down month calendar, with the DropDownOpened event.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Infragistics.Windows.Editors
{
    public class XamDateTimeEditor : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(DateTime?), typeof(XamDateTimeEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(nameof(IsDropDownOpen), typeof(bool), typeof(XamDateTimeEditor),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsDropDownOpenChanged));

        public static readonly RoutedEvent DropDownOpenedEvent = EventManager.RegisterRoutedEvent(nameof(DropDownOpened), RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(XamDateTimeEditor));

        static XamDateTimeEditor()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            var toggle = new FrameworkElementFactory(typeof(ToggleButton));
            toggle.SetBinding(ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding(nameof(IsDropDownOpen)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Mode = System.Windows.Data.BindingMode.TwoWay });
            toggle.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding(nameof(Value)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, TargetNullValue = "..." });
            var calendar = new FrameworkElementFactory(typeof(XamMonthCalendar));
            calendar.SetBinding(Calendar.SelectedDateProperty, new System.Windows.Data.Binding(nameof(Value)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Mode = System.Windows.Data.BindingMode.TwoWay });
            // The calendar appears inline below the toggle button while IsDropDownOpen is true,
            // not in a popup as in the real editor, and there is no text box for typing a date.
            calendar.SetBinding(UIElement.VisibilityProperty, new System.Windows.Data.Binding(nameof(IsDropDownOpen)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });
            panel.AppendChild(toggle);
            panel.AppendChild(calendar);
            TemplateProperty.OverrideMetadata(typeof(XamDateTimeEditor), new FrameworkPropertyMetadata(new ControlTemplate(typeof(XamDateTimeEditor)) { VisualTree = panel }));
        }

        public DateTime? Value
        {
            get => (DateTime?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool IsDropDownOpen
        {
            get => (bool)GetValue(IsDropDownOpenProperty);
            set => SetValue(IsDropDownOpenProperty, value);
        }

        public event RoutedEventHandler DropDownOpened
        {
            add => AddHandler(DropDownOpenedEvent, value);
            remove => RemoveHandler(DropDownOpenedEvent, value);
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((XamDateTimeEditor)d).RaiseEvent(new RoutedEventArgs(DropDownOpenedEvent));
            }
        }
    }
}
