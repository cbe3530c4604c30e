/*
 * Code-behind that passes selections from the project list, the target-file grids and the project
 * tabs to the view models, and hands dropped files to the view model's drop command. The width of
 * the project list column is read from an XML layout string in the user settings and written back
 * into it. The constructor applies the stored or default layout and then subscribes to three
 * aggregator events, each run through the dispatcher: save writes the current width into the
 * layout, reset applies the event's default layout, and print sends the first Frame in the visual
 * tree to a print dialog. Dispose releases those three subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Infragistics.Windows.DockManager;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Settings;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The manager view's control: the project list and the selected project's details beside it, projects opened in
    /// tabs below. The width of the list is kept in the layout setting; files dropped on the view are opened.
    /// </summary>
    public partial class ProjectsManagerView : UserControl, IInternalUIControl
    {
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ManagerViewLayoutSettings _layoutSettings;
        /// <summary>
        /// Tokens returned by the aggregator. Dispose disposes them so that the control stops
        /// reacting to the events once it is closed.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public ProjectsManagerView(IEventAggregator eventAggregator, IApplicationDispatcher dispatcher, ISettingsBundle userSettings)
        {
            InitializeComponent();
            _dispatcher = dispatcher;
            _layoutSettings = userSettings.GetSettingsGroup<ManagerViewLayoutSettings>();
            // A null or empty stored layout is replaced by the settings group's default before it
            // is parsed.
            ApplyLayout(string.IsNullOrEmpty(_layoutSettings.Layout) ? _layoutSettings.GetLayoutDefaultValue() : _layoutSettings.Layout);
            // Each handler goes through the application dispatcher's Invoke, because it touches UI
            // elements (the column and the print dialog) whichever thread publishes the event.
            _subscriptions.Add(eventAggregator.GetEvent<SaveManagerViewStateEvent>().Subscribe(e => _dispatcher.Invoke(SaveLayout)));
            _subscriptions.Add(eventAggregator.GetEvent<ResetToDefaultManagerViewEvent>().Subscribe(e => _dispatcher.Invoke(() => ApplyLayout(e.DefaultLayout))));
            _subscriptions.Add(eventAggregator.GetEvent<PrintUIEvent>().Subscribe(e => _dispatcher.Invoke(PrintReport)));
        }

        /// <summary>
        /// Null when DataContext is not a manager view model; the selection handlers check for this
        /// before using it.
        /// </summary>
        private IProjectsManagerViewViewModel ViewModel => DataContext as IProjectsManagerViewViewModel;

        private void ProjectsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                // The whole current multi-selection replaces the view model's list, rather than
                // applying the added and removed items from the event args.
                ViewModel.SelectedProjects = ProjectsList.SelectedItems.Cast<IProjectCardViewModel>().ToList();
            }
        }

        private void TargetFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is DataGrid grid && grid.DataContext is ProjectDetailViewModel detail)
            {
                // The grid's own DataContext decides which project detail receives the selection,
                // so each grid updates only its own detail view model.
                detail.SelectedTargetFiles = grid.SelectedItems.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// The tab that becomes active is passed on as the active pane, its project's details as the pane's content.
        /// </summary>
        private void ProjectTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so selection changes in selectors
            // inside a tab also reach this handler. Comparing OriginalSource keeps only the tab
            // control's own changes.
            if (e.OriginalSource != ProjectTabs || ViewModel == null)
            {
                return;
            }
            // The command takes ContentPane arguments, so throwaway panes are created just to
            // carry the removed and added tab items as their DataContext. Either item is null when
            // nothing was removed or nothing was added.
            var oldPane = new ContentPane { DataContext = e.RemovedItems.Cast<object>().FirstOrDefault() };
            var newPane = new ContentPane { DataContext = e.AddedItems.Cast<object>().FirstOrDefault() };
            ViewModel.ActiveTabChangedCommand.Execute(new RoutedPropertyChangedEventArgs<ContentPane>(oldPane, newPane));
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files && DataContext is ProjectsManagerViewViewModel viewModel)
            {
                viewModel.DropFilesCommand.Execute(files);
            }
        }

        /// <summary>
        /// The list's width is the extent of the layout's project list pane.
        /// </summary>
        private void ApplyLayout(string layout)
        {
            // Takes the first splitPane element whose name is "projectListSplitPane". If that pane
            // or its extent attribute is missing, or the value does not parse, the column keeps
            // its width. Malformed XML makes XDocument.Parse throw.
            var extent = XDocument.Parse(layout).Descendants("splitPane")
                .FirstOrDefault(p => (string)p.Attribute("name") == "projectListSplitPane")?.Attribute("extent");
            // Parsing uses the invariant culture, so an extent of "250.5" gives a 250.5-pixel
            // column whatever decimal separator the user's culture uses.
            if (extent != null && double.TryParse(extent.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var width))
            {
                ProjectsListColumn.Width = new GridLength(width);
            }
        }

        private void SaveLayout()
        {
            // Starts from the stored (or default) layout, so the rest of the XML is kept and only
            // the extent attribute is rewritten.
            var layout = XDocument.Parse(string.IsNullOrEmpty(_layoutSettings.Layout) ? _layoutSettings.GetLayoutDefaultValue() : _layoutSettings.Layout);
            var pane = layout.Descendants("splitPane").FirstOrDefault(p => (string)p.Attribute("name") == "projectListSplitPane");
            // Stores the rendered ActualWidth in invariant culture so that ApplyLayout can parse
            // it back. If the pane is missing, the layout is stored unchanged.
            pane?.SetAttributeValue("extent", ProjectsListColumn.ActualWidth.ToString(CultureInfo.InvariantCulture));
            // The string is rebuilt from the declaration and the root because XDocument.ToString
            // leaves the declaration out. When the XML has no declaration, the string starts with
            // the newline.
            _layoutSettings.Layout = layout.Declaration + Environment.NewLine + layout.Root;
        }

        private void PrintReport()
        {
            // Prints the first Frame found by FindDescendant. If none is found, the print dialog
            // is never opened, because of the short-circuit.
            var frame = FindDescendant<Frame>(this);
            var dialog = new PrintDialog();
            if (frame != null && dialog.ShowDialog() == true)
            {
                // The frame's Source URI becomes the print job's description, or an empty string
                // when Source is null.
                dialog.PrintVisual(frame, frame.Source?.ToString() ?? string.Empty);
            }
        }

        private static T FindDescendant<T>(DependencyObject parent) where T : DependencyObject
        {
            // A depth-first search: each child is tested, then its whole subtree is searched
            // before the next sibling, so the first match in that order is returned. The parent
            // itself is not tested, and the result is null when no descendant is a T.
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindDescendant<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void Dispose()
        {
            // Only the event subscriptions are released here.
            _subscriptions.ForEach(s => s.Dispose());
        }
    }
}
