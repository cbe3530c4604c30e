/*
 * Offers a manager-view command that opens a modal window for adding files to the selected
 * project. The constructor subscribes to the selected-project-changed event. Each notification
 * stores the new selection and raises the can-execute change, so bound controls query CanExecute
 * again. Execute gets a file data controller for the single selected project and builds a folder
 * service from that controller. It passes both to the window builder and shows the result as a
 * dialog.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using Garletor.Desktop.Platform.Controls.Controls;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class AddFilesCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IAddFilesWindowBuilder _addFilesWindowBuilder;
        private readonly IAddFilesCommandService _addFilesCommandService;
        private readonly ILicensingService _licensingService;
        /// <summary>
        /// Holds the last selection received from the event; it is null until the first
        /// notification arrives, so the command stays disabled until then.
        /// </summary>
        private IList<Garletor.ProjectApi.IProject> _selectedProjects;

        public AddFilesCommand(
            ILicensingService licensingService,
            IAddFilesWindowBuilder addFilesWindowBuilder,
            IAddFilesCommandService addFilesCommandService,
            IEventAggregator eventAggregator)
        {
            _addFilesWindowBuilder = addFilesWindowBuilder;
            _addFilesCommandService = addFilesCommandService;
            _licensingService = licensingService;

            eventAggregator.GetEvent<SelectedProjectChangedEvent>()
                .Subscribe(OnSelectedProjectsChanged);
        }

        public IManagerCommandInfo Info =>
            new ManagerCommandInfo(
                ActionNames.AddFiles.ToString(),
                StringResources.AddFilesCommand_Name,
                StringResources.AddFilesCommand_ToolTip,
                1, MenuControlComboBox.IsFor.Both);

        public override bool CanExecute(object parameter)
        {
            // Only exactly one non-null selected project passes; an empty selection or two or more
            // projects return false.
            if (_selectedProjects == null ||
                _selectedProjects.Count != 1 ||
                _selectedProjects[0] == null)
            {
                return false;
            }

            // The project must also permit the add-files operation and not be in-place, and the
            // license must allow project creation.
            return _selectedProjects[0].AllowsOperation("AddFilesOperation") &&
                   !_selectedProjects[0].IsInPlace && LicenseUtils.AllowsProjectCreation(_licensingService);
        }

        public override void Execute(object parameter)
        {
            // Repeats the selection guard from CanExecute, because Execute may be invoked without
            // a prior CanExecute check.
            if (_selectedProjects == null ||
                _selectedProjects.Count != 1 ||
                _selectedProjects[0] == null)
            {
                return;
            }

            var fileDataController = _addFilesCommandService.GetProjectFileDataController(_selectedProjects[0]);
            // The folder service is built from the controller, so the controller must be obtained
            // first.
            var projectFolderService = _addFilesCommandService.GetProjectFolderService(fileDataController);

            var addFilesWindow = _addFilesWindowBuilder.GetAddFilesWindow(fileDataController, projectFolderService);

            addFilesWindow.ShowDialog();
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
            OnCanExecuteChanged();
        }
    }
}
