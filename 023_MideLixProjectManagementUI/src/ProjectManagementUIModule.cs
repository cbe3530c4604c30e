/*
 * Registers the project-management UI's services, view models, commands and Manager view with the
 * dependency container when the host calls Initialize. Most lines pair one interface with one
 * implementation. The RegisterAll calls take this module's assembly and register implementations
 * of the command, details-provider-factory and action interfaces found there. The view model
 * shared by the docking view and its view part is a singleton, so both work on one instance.
 * MinimumAPIFunctionality and StartServices are empty, so all setup happens in Initialize.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Subjects;
using Microsoft.Extensions.Logging.Abstractions;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using MideLix.ProjectManagement.UI.Model.Statistics;
using MideLix.ProjectManagement.UI.Services;
using MideLix.ProjectManagement.UI.View;
using MideLix.ProjectManagement.UI.ViewModel;
using MideLix.ProjectManagement.UI.ViewModel.Expanders;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;
using MideLix.ProjectManagement.UI.ViewModel.ManagerFolderStructure;
using MideLix.ProjectManagement.UI.ViewModel.Notifications;
using MideLix.ProjectManagement.UI.ViewModel.Reports;
using MideLix.ProjectManagement.UI.ViewModel.Statistics;
using MideLix.ProjectManagement.UI.ViewModel.TaskHistory;

namespace MideLix.ProjectManagement.UI
{
    [ExcludeFromCodeCoverage]
    public class ProjectManagementUIModule : IModule
    {
        public void Initialize(IContainer container)
        {
            // Assembly passed to each RegisterAll call below, so implementations are looked up in
            // this module's own assembly.
            var assembly = typeof(ProjectManagementUIModule).Assembly;

            // Passes the module instance itself to the window auto-registration extension before
            // any explicit registrations.
            container.AutoRegisterWindows(this);

            // services
            container.Register<IManagerCommandsService, ManagerCommandsService>();
            container.Register<IConfirmationStatisticModelsProvider, ConfirmationStatisticModelsProvider>();
            container.Register<IAnalysisStatisticModelsProvider, AnalysisStatisticModelsProvider>();
			container.Register<IPieChartHelper, PieChartHelper>();
			container.Register<IManagerViewTelemetryService, ManagerViewTelemetryService>();
            container.Register<IManagerCommandsFactory, ManagerCommandsFactory>();
            // Registers the IManagerCommand implementations found in this assembly, so a new
            // command class there is picked up without adding its own line.
            container.RegisterAll<IManagerCommand>(assembly);
            container.Register<IProjectDataGridItemFactoryStrategy, ProjectDataGridItemFactoryStrategy>();
            // The factories are registered as a group, and the strategy registered next to them
            // sits alongside that group.
            container.RegisterAll<IProjectDetailsProviderFactory>(assembly);
            container.Register<IProjectDetailsProviderFactoryStrategy, ProjectDetailsProviderFactoryStrategy>();
            container.Register<IAddFilesWindowBuilder, AddFilesWindowBuilder>();
            container.Register<IAddFilesViewModelCommands, AddFilesViewModelCommands>();
            container.Register<IAddFilesCommandService, AddFilesCommandService>();
            container.Register<IBatchTaskCommandsProviderBuilder, BatchTaskCommandsProviderBuilder>();
            container.Register<IProjectDetailViewModelBuilder, ProjectDetailViewModelBuilder>();
            container.Register<IProjectCardViewModelBuilder, ProjectCardViewModelBuilder>();

            // main view
            container.Register<INotificationsViewModel, NotificationsViewModel>();
            container.Register<ICustomAttributesViewModel, CustomAttributesViewModel>();
            container.Register<IProjectAttributesViewModel, ProjectAttributesViewModel>();
            container.Register<IFileAttributesViewModel, FileAttributesViewModel>();
            // One list for the docking view, which refreshes it on activation, and the view part, which shows it.
            container.Register<IProjectsManagerViewViewModel, ProjectsManagerViewViewModel>(Lifestyle.Singleton);
            container.Register<IReportsViewModelBuilder, ReportsViewModelBuilder>();
            // Appended to the platform's view collection rather than registered alone, so it joins
            // the other views; its Id "ManagerView" is the TargetViewId the view-part metadata
            // points at.
            container.AppendCollection<Garletor.Desktop.Platform.IView, ProjectsManagerView>();
            // A single, disposable view-part instance, so the control it caches in GetControl is
            // reused for the container's lifetime.
            container.AppendDisposableCollection<Garletor.Desktop.Platform.IViewPart, ProjectsManagerViewPart>(Lifestyle.Singleton);
            // Metadata that links ProjectsManagerViewPart to the Manager view and gives its
            // default docking.
            container.AppendCollection<Garletor.Desktop.Platform.IViewPartMetadata, ProjectsManagerViewPartMetadata>();
            container.Register<ICollectionHelper, CollectionHelper>();
            container.Register<IDragDropFileOpeningStrategy, DragDropFileOpeningStrategy>();
            container.Register<IProjectSortingService, ProjectSortingService>();
            container.Register<IProjectFilteringService, ProjectFilteringService>();
            container.Register<IFileDetailsExpanderViewModel, FileDetailsExpanderViewModel>();
            container.Register<IProjectDetailsExpanderViewModel, ProjectDetailsExpanderViewModel>();
            container.Register<IGeneralDetailsExpanderViewModel, GeneralDetailsExpanderViewModel>();
            container.Register<IAnalysisStatisticsViewModel, AnalysisStatisticsViewModel>();
            container.Register<IConfirmationStatisticsViewModel, ConfirmationStatisticsViewModel>();
            container.Register<IOpenTaskDetailsCommand, OpenTaskDetailsCommand>();
            container.Register<ITaskStatusIconFactory, TaskStatusIconFactory>();
            container.Register<IProjectTaskHistoryViewModel, ProjectTaskHistoryViewModel>();
            container.Register<IFileTaskHistoryViewModel, FileTaskHistoryViewModel>();
            container.Register<IGeneralTaskHistoryViewModel, GeneralTaskHistoryViewModel>();
            container.Register<IProjectGanttChartViewModel, ProjectGanttChartViewModel>();
            container.Register<IProjectIconFactory, ProjectIconFactory>();
            container.Register<IFolderStructureViewModel, FolderStructureViewModel>();
            container.Register<IExpandersViewModel, ExpandersViewModel>();
            container.Register<IReportCacheService, ReportCacheService>();
            container.Register<IGeneralNotificationsViewModel, GeneralNotificationsViewModel>();
            container.Register<ICombinedAnalysisStatisticsWindowModel, CombinedAnalysisStatisticsWindowModel>();

            // Actions are registered last, from the same assembly scan target as the command and
            // factory registrations.
            container.RegisterAll<IAction>(assembly);
        }

        /// <summary>
        /// Empty: the module adds nothing during this hook.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        /// <summary>
        /// Empty: no services are started here; everything is wired in Initialize.
        /// </summary>
        public void StartServices(IContainer container)
        {
        }
    }
}
