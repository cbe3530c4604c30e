/*
 * Publishes an event asking for a project to open in its own tab, carrying the project found from
 * the Guid parameter. Only a Guid parameter enables or triggers it. The lookup goes through the
 * base class, which receives the project management service.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Events;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class OpenInSeparateTabCommand : AbstractProjectCommand
    {
        private readonly IEventAggregator _eventAggregator;

        public OpenInSeparateTabCommand(IEventAggregator eventAggregator, IProjectManagementService projectManagementService)
            : base(projectManagementService)
        {
            _eventAggregator = eventAggregator;
        }

        public override bool CanExecute(object parameter)
        {
            return parameter is Guid;
        }

        public override void Execute(object parameter)
        {
            if (parameter is Guid projectGuid)
            {
                _eventAggregator.Publish(new NotifyForOpenProjectInTabEvent(GetSelectedProject(projectGuid)));
            }
        }
    }
}
