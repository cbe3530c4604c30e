using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Utilities;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;

namespace MideLix.ProjectManagement.UI.View.ExplorerBar
{
    /// <summary>
    /// Interaction logic for ProjectFiltersView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ProjectFiltersView : UserControl
    {
        /// <summary>
        /// Re-read from DataContext each time a date drop-down opens.
        /// </summary>
        private ProjectsFiltersViewModel _viewModel;

        /// <summary>
        /// Create ProjectFiltersView
        /// </summary>
        public ProjectFiltersView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets an DisabledDate for DueDateTo calender (pass calendar opening)
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">DropDown Opened Event Args</param>
        private void dueDateFrom_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // The calendar sits inside the editor's template, so it is looked up by type there.
            XamMonthCalendar calendar = Utilities.GetTemplateChild<XamMonthCalendar>(this.dueDateFrom);
            calendar.DisabledDates.Clear();
            // DataContext must be a ProjectsFiltersViewModel; reading it here picks up a replaced
            // one.
            _viewModel = (ProjectsFiltersViewModel)DataContext;
            // With no "to" date chosen, every date stays selectable.
            if (_viewModel.SelectedDueDateTo != null)
            {
                // Disabling from the day after "to" keeps "to" itself pickable: "to" 10 March
                // disables 11 March onward.
                CalendarDateRange rule = new CalendarDateRange((DateTime)_viewModel.SelectedDueDateTo + TimeSpan.FromDays(1), DateTime.MaxValue);
                calendar.DisabledDates.Add(rule);
            }
        }

        /// <summary>
        /// Sets an DisabledDate for DueDateFrom calender (pass calendar opening)
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">DropDown Opened Event Args</param>
        private void dueDateTo_DropDownOpened(object sender, RoutedEventArgs e)
        {
            XamMonthCalendar calendar = Utilities.GetTemplateChild<XamMonthCalendar>(this.dueDateTo);
            calendar.DisabledDates.Clear();
            _viewModel = (ProjectsFiltersViewModel)DataContext;
            if (_viewModel.SelectedDueDateFrom != null)
            {
                // Mirror of the "from" case: "from" 10 March disables everything up to 9 March. A
                // "from" of DateTime.MinValue makes the subtraction throw.
                CalendarDateRange rule = new CalendarDateRange(DateTime.MinValue, (DateTime)_viewModel.SelectedDueDateFrom - TimeSpan.FromDays(1));
                calendar.DisabledDates.Add(rule);
            }
        }

        /// <summary>
        /// Sets an DisabledDate for CreatedTo calender (pass calendar opening)
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">DropDown Opened Event Args</param>
        private void createdFrom_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // Same rule as the due-date pair, applied to creation dates.
            XamMonthCalendar calendar = Utilities.GetTemplateChild<XamMonthCalendar>(this.createdFrom);
            calendar.DisabledDates.Clear();
            _viewModel = (ProjectsFiltersViewModel)DataContext;
            if (_viewModel.SelectedCreatedTo != null)
            {
                CalendarDateRange rule = new CalendarDateRange((DateTime)_viewModel.SelectedCreatedTo + TimeSpan.FromDays(1), DateTime.MaxValue);
                calendar.DisabledDates.Add(rule);
            }
        }

        /// <summary>
        /// Sets an DisabledDate for CreatedFrom calender (pass calendar opening)
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">DropDown Opened Event Args</param>
        private void createdTo_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // Disables creation dates before the chosen "from" date.
            XamMonthCalendar calendar = Utilities.GetTemplateChild<XamMonthCalendar>(this.createdTo);
            calendar.DisabledDates.Clear();
            _viewModel = (ProjectsFiltersViewModel)DataContext;
            if (_viewModel.SelectedCreatedFrom != null)
            {
                CalendarDateRange rule = new CalendarDateRange(DateTime.MinValue, (DateTime)_viewModel.SelectedCreatedFrom - TimeSpan.FromDays(1));
                calendar.DisabledDates.Add(rule);
            }
        }
    }
}
