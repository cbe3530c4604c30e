/*
 * Gives one project's data to its card in the project list, mostly by reading through to IProject
 * each time a property is read. The notification flag starts from the notification service's
 * groups under the project's Guid. It is then kept current by HasNotificationsEvent for that Guid,
 * which also refreshes the type icon. The date properties are computed and raise nothing on their
 * own, so NotifyDueDateChanged must be called after the project's due date changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// One project card of the project list: name, customer, languages, words, progress, due date, icon and menu. The
    /// details view model is built when first asked for.
    /// </summary>
    public class ProjectCardViewModel : ViewModelBase, IProjectCardViewModel
    {
        /// <summary>
        /// Levels that count as done in CompletedPercentage; every other ConfirmationLevel counts
        /// only toward the total.
        /// </summary>
        private static readonly ConfirmationLevel[] CompletedLevels = { ConfirmationLevel.Translated, ConfirmationLevel.ApprovedTranslation, ConfirmationLevel.ApprovedSignOff };

        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IProjectDetailViewModelBuilder _projectDetailViewModelBuilder;
        private readonly IProjectIconFactory _projectIconFactory;
        /// <summary>
        /// Disposed together with the card so that the aggregator drops the handler.
        /// </summary>
        private readonly IDisposable _hasNotificationsSubscription;
        private IProjectDetailViewModel _projectDetailViewModel;

        public ProjectCardViewModel(IProject project, IManagerCommandsService managerCommandsService, IProjectDetailViewModelBuilder projectDetailViewModelBuilder,
            IProjectIconFactory projectIconFactory, IEventAggregator eventAggregator, INotificationsService notificationsService)
        {
            Project = project;
            _managerCommandsService = managerCommandsService;
            _projectDetailViewModelBuilder = projectDetailViewModelBuilder;
            _projectIconFactory = projectIconFactory;
            // Only the starting value comes from the service; later values come from the
            // subscription below.
            HasNotifications = notificationsService.GetGroupNotifications(project.Guid.ToString()).Count > 0;
            _hasNotificationsSubscription = eventAggregator.GetEvent<HasNotificationsEvent>().Subscribe(e =>
            {
                // Events for other projects are ignored.
                if (e.ProjectId == Project.Guid)
                {
                    HasNotifications = e.Notifications.Count > 0;
                }
            });
            // Cloud projects are downloaded from the projects view.
            DownloadCloudProjectCommand = new DelegateCommand(() => eventAggregator.Publish(new SwitchToProjectsViewEvent()));
        }

        /// <summary>
        /// The share of the project's words at a confirmed level (translated, reviewed or signed off).
        /// </summary>
        public double CompletedPercentage
        {
            get
            {
                // Missing statistics give 0% instead of throwing.
                var statistics = Project.ConfirmationStatistics;
                if (statistics == null)
                {
                    return 0;
                }
                // The total is summed over every ConfirmationLevel value, using long arithmetic.
                // For example, 600 translated, 200 approved and 200 at other levels give a total
                // of 1000 and 800 completed, which is 80.0. A total of 0 returns 0 instead of
                // dividing.
                var total = Enum.GetValues(typeof(ConfirmationLevel)).Cast<ConfirmationLevel>().Sum(level => (long)statistics[level].Words);
                return total == 0 ? 0 : CompletedLevels.Sum(level => (long)statistics[level].Words) * 100.0 / total;
            }
        }

        public string Customer => Project.Customer;

        public ICommand DownloadCloudProjectCommand { get; set; }

        /// <summary>
        /// DateTime.MaxValue means no due date and shows as an empty string; any other date uses
        /// the current culture's short date ("d").
        /// </summary>
        public string DueDate => Project.DueDate == DateTime.MaxValue ? string.Empty : Project.DueDate.ToString("d", CultureInfo.CurrentCulture);

        /// <summary>
        /// True only when IsCloudBased is true and Exists is false.
        /// </summary>
        public bool IsDownloadProjectToViewDetailsVisible => Project.IsCloudBased && !Project.Exists;

        /// <summary>
        /// A new list on each read, with one pair per target language, all sharing the single
        /// source language.
        /// </summary>
        public ICollection<Languages> Languages => Project.TargetLanguages.Select(target => new Languages(Project.SourceLanguage, target)).ToList();

        public string Location => Project.LocalDataFolder;

        public string Name => Project.Name;

        public IProject Project { get; set; }

        /// <summary>
        /// Built on the first read and cached after that; Dispose disposes it only if it was ever
        /// built.
        /// </summary>
        public IProjectDetailViewModel ProjectDetailViewModel =>
            _projectDetailViewModel ?? (_projectDetailViewModel = _projectDetailViewModelBuilder.GetProjectDetailViewModel(Project));

        /// <summary>
        /// Same rule as DueDate, but formatted as short date and time ("g").
        /// </summary>
        public string ProjectDueDate => Project.DueDate == DateTime.MaxValue ? string.Empty : Project.DueDate.ToString("g", CultureInfo.CurrentCulture);

        /// <summary>
        /// Fetched from the service again on every read.
        /// </summary>
        public List<MenuControlCommandModel> ProjectItemsSource => _managerCommandsService.GetCommandsList();

        /// <summary>
        /// The icon depends on the notification flag, so DependsUpon makes the view re-read it
        /// whenever HasNotifications changes.
        /// </summary>
        [DependsUpon(nameof(HasNotifications))]
        public IProjectTypeIcon ProjectTypeIcon => _projectIconFactory.GetProjectTypeIcon(Project, HasNotifications);

        /// <summary>
        /// Missing analysis statistics give 0. Larger totals are clamped, so 3,000,000,000 words
        /// reads as 2,147,483,647.
        /// </summary>
        public int TotalWordCount => (int)Math.Min(int.MaxValue, (long)(Project.AnalysisStatistics?.Total.Words ?? 0));

        public string WordsCaption => StringResources.WordCount_WordsCaption;

        public bool IsMenuOpened
        {
            get => Get(() => IsMenuOpened);
            set => Set(() => IsMenuOpened, value);
        }

        public bool HasNotifications
        {
            get => Get(() => HasNotifications);
            set => Set(() => HasNotifications, value);
        }

        /// <summary>
        /// The only place that raises change notices for the two due date strings.
        /// </summary>
        public void NotifyDueDateChanged()
        {
            RaisePropertyChanged(nameof(DueDate));
            RaisePropertyChanged(nameof(ProjectDueDate));
        }

        /// <summary>
        /// Whenever the card is converted to text, its project's name is what appears.
        /// </summary>
        public override string ToString() => Name;

        public void Dispose()
        {
            _hasNotificationsSubscription.Dispose();
            _projectDetailViewModel?.Dispose();
        }
    }
}
