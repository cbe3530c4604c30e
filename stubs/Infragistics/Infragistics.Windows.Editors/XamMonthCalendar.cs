// Stand-in for the Infragistics WPF month calendar: a WPF calendar whose disabled date ranges are set in code.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    public class XamMonthCalendar : Calendar
    {
        public XamMonthCalendar()
        {
            DisabledDates = new ObservableCollection<CalendarDateRange>();
            DisabledDates.CollectionChanged += (sender, e) =>
            {
                BlackoutDates.Clear();
                foreach (var range in DisabledDates)
                {
                    BlackoutDates.Add(range);
                }
            };
        }

        public ObservableCollection<CalendarDateRange> DisabledDates { get; }
    }
}
