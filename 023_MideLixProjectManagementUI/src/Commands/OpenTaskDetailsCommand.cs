/*
 * Shows a modal details dialog for a scheduled task chosen from a task list. The dialog includes a
 * command that opens the task in the language cloud for the current project. That project comes
 * from the selected-project-changed subscription set up in the constructor, so it reflects the
 * latest non-empty selection. After the dialog closes, an event is published, and the using block
 * disposes the dialog.
 */
using System;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Common.Tasks;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.TaskHistory;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class OpenTaskDetailsCommand : IOpenTaskDetailsCommand
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly IProcessStarter _processStarter;
        private readonly IStudio _studio;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Null until a selection event with at least one project arrives; the dialog's cloud
        /// command receives whatever value it holds when Execute runs.
        /// </summary>
        private IProject _project;

        public OpenTaskDetailsCommand(
            ILanguageCloudService languageCloudService,
            ILanguageCloudUriHelper uriHelper,
            IProcessStarter processStarter,
            IStudio studio,
            IEventAggregator eventAggregator)
        {
            _languageCloudService = languageCloudService;
            _uriHelper = uriHelper;
            _processStarter = processStarter;
            _studio = studio;
            _eventAggregator = eventAggregator;

            eventAggregator.GetEvent<SelectedProjectChangedEvent>()
                .Subscribe(OnSelectedProjectChanged);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Both casts throw InvalidCastException on other types, and a null parameter throws
            // NullReferenceException when Task is read.
            var taskListItem = (TaskListItemModel)parameter;
            var scheduledTask = (IScheduledTask)taskListItem.Task;

            using (var frm = new ScheduledTaskDetailsDialog())
            {
                frm.OpenTaskInLC = new OpenTaskInLanguageCloudCommand(_languageCloudService, _project, _uriHelper, _processStarter);
                frm.ScheduledTask = scheduledTask;
                frm.ShowDialog(_studio.DefaultOwnerWindow);
                _eventAggregator.Publish(new TaskOutcomeDialogClosedEvent());
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent obj)
        {
            // Only the first of several projects is kept; an empty selection keeps the last one.
            _project = obj.SelectedProjects.FirstOrDefault() ?? _project;
        }
    }
}
