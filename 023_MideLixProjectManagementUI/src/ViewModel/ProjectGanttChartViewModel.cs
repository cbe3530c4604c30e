/*
 * Keeps a list of Gantt chart items in step with the project cards published through the event
 * aggregator, and writes due-date edits back to the projects. A filtered event rebuilds the items,
 * keeping only projects whose due date lies strictly between DateTime.MinValue and
 * DateTime.MaxValue. A selection event moves the single highlight, and a refresh event copies due
 * dates and progress onto existing items. Editing an item's DueDate updates its project and
 * schedules a save through a two-second DispatcherTimer. A save still pending for a different
 * project is flushed first.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Threading;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class ProjectGanttChartViewModel : ViewModelBase, IProjectGanttChartViewModel, IDisposable
    {
        private readonly DispatcherTimer _delaySaveTimer;
        /// <summary>
        /// Holds the one project whose save is pending, or null when no save is pending.
        /// </summary>
        private IProjectCardViewModel _projectCardToSave;

        public ObservableCollection<ProjectGanttChartItem> Items { get; set; } = new ObservableCollection<ProjectGanttChartItem>();
        /// <summary>
        /// The timeline runs from one year before to two years after the day the view model is
        /// created, and does not move afterwards.
        /// </summary>
        public DateTime TimelineStart { get; set; } = DateTime.Today.AddDays(-365);
        public DateTime TimelineEnd { get; set; } = DateTime.Today.AddDays(730);

        public ProjectGanttChartViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<ProjectsFilteredEvent>().Subscribe(OnProjectsFiltered);
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
            eventAggregator.GetEvent<ProjectsRefreshedEvent>().Subscribe(OnProjectsRefreshed);
            _delaySaveTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(2)
            };
            _delaySaveTimer.Tick += DelaySaveTimer_Tick;
        }

        private void OnProjectsFiltered(ProjectsFilteredEvent e)
        {
            var projects = e.Projects.Where(p => p.Project.DueDate > DateTime.MinValue && p.Project.DueDate < DateTime.MaxValue).ToList();

            // When the same set of cards arrives again, the items are kept as they are. In that
            // case the event's SelectedProject is not reapplied either.
            if (projects.Count == Items.Count && Items.All(i => projects.Contains(i.ProjectCard)))
            {
                return;
            }

            // The handlers are detached before clearing, so removed items can no longer write due
            // dates or trigger saves.
            foreach (var item in Items)
            {
                item.PropertyChanged -= OnItemPropertyChanged;
            }

            Items.Clear();

            var items =
                from p in projects
                select new ProjectGanttChartItem
                {
                    Name = p.Name,
                    CreatedDate = p.Project.CreatedAt,
                    DueDate = p.Project.DueDate,
                    Progress = p.CompletedPercentage / 100.0,
                    IsSelected = p == e.SelectedProject,
                    ProjectCard = p
                };

            foreach (var item in items)
            {
                Items.Add(item);
                // Subscribing only after the object initializer has run means that building the
                // items never triggers a save.
                item.PropertyChanged += OnItemPropertyChanged;
            }
        }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent e)
        {
            // The old highlight is cleared first, so a null or empty selection leaves no item
            // highlighted.
            var item = Items.FirstOrDefault(i => i.IsSelected);

            if (null != item)
            {
                item.IsSelected = false;
            }

            if (null == e.SelectedProjects || !e.SelectedProjects.Any())
            {
                return;
            }

            // Only the first selected project is highlighted.
            item = Items.FirstOrDefault(i => i.ProjectCard.Project == e.SelectedProjects[0]);

            if (null != item)
            {
                item.IsSelected = true;
            }
        }

        private void OnProjectsRefreshed(ProjectsRefreshedEvent e)
        {
            foreach (var project in e.Projects)
            {
                // Cards are matched by reference, and refreshed projects that are not in Items are
                // ignored.
                var item = Items.FirstOrDefault(i => i.ProjectCard == project);

                if (null != item)
                {
                    item.DueDate = project.Project.DueDate;
                    item.Progress = project.CompletedPercentage / 100.0;
                }
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as ProjectGanttChartItem;
            var projectCard = item.ProjectCard;

            // Only DueDate edits reach the project. Changes to the other properties are ignored
            // here.
            switch (e.PropertyName)
            {
                case nameof(ProjectGanttChartItem.DueDate):

                    projectCard.Project.DueDate = item.DueDate;
                    projectCard.NotifyDueDateChanged();
                    SaveWithDelay(projectCard);
                    break;
            }
        }

        internal IProjectCardViewModel ProjectCardToSave { get => _projectCardToSave; }

        private void SaveWithDelay(IProjectCardViewModel projectCard)
        {
            // If project A is waiting and project B is edited, A is saved immediately, and the
            // timer then runs for B. This means an edit to another project never drops a pending
            // save.
            if (null != _projectCardToSave && _projectCardToSave != projectCard)
            {
                SaveNow();
            }

            _projectCardToSave = projectCard;
            _delaySaveTimer.Start();
        }

        private void DelaySaveTimer_Tick(object sender, EventArgs e)
        {
            SaveNow();
        }

        private void SaveNow()
        {
            // The timer is stopped first, so each scheduled save runs once. The timer only ticks
            // after SaveWithDelay has set a card, and SaveNow clears the card only after stopping
            // it.
            _delaySaveTimer.Stop();

            _projectCardToSave.Project.Save();

            _projectCardToSave = null;
        }

        public void Dispose()
        {
        }
    }

    public class ProjectGanttChartItem : ViewModelBase
    {
        public string Name { get => Get(() => Name); set => Set(() => Name, value); }
        public DateTime CreatedDate { get => Get(() => CreatedDate); set => Set(() => CreatedDate, value); }
        public DateTime DueDate { get => Get(() => DueDate); set => Set(() => DueDate, value); }
        public double Progress { get => Get(() => Progress); set => Set(() => Progress, value); }
        public bool IsSelected { get => Get(() => IsSelected); set => Set(() => IsSelected, value); }

        /// <summary>
        /// Captured once when the item is created, so the two due-date flags compare against that
        /// moment, not the current time.
        /// </summary>
        private readonly DateTime _now = DateTime.Now;

        [DependsUpon(nameof(DueDate))]
        public bool IsOverDueDate { get => DueDate < _now; }

        /// <summary>
        /// This flag is also true for overdue items, because any date before now is also before now
        /// plus seven days.
        /// </summary>
        [DependsUpon(nameof(DueDate))]
        public bool IsCloseToDueDate { get => DueDate < _now.AddDays(7); }

        internal IProjectCardViewModel ProjectCard { get; set; }
    }
}
