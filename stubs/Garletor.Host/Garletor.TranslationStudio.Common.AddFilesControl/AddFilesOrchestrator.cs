// Stand-in for the studio's add files operation. A plain stand-in: the project API here reads projects, so it reports the files it was asked to add and adds none.
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.UI;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class AddFilesOrchestrator : IAddFilesOrchestrator
    {
        private readonly IMessageService _messageService;

        public AddFilesOrchestrator(IDispatcherService dispatcherService, IMessageService messageService, ShowDialogInWizardService wizardService,
            IJobService jobService, ITelemetryService telemetryService, IServerProjectService serverProjectService)
        {
            _messageService = messageService;
        }

        public bool ExecuteAddFilesOperation(Folder folder, IEnumerable<string> paths, ProjectFileData fileData)
        {
            _messageService.ShowInformation("Add to " + fileData.Project.Name + " (" + fileData.Language + ") " + folder.FullPath + ": " + string.Join(", ", paths));
            return false;
        }

        public void ExecuteQuickAddFiles(Folder folder, IEnumerable<string> paths, ProjectFileData fileData) => ExecuteAddFilesOperation(folder, paths, fileData);
    }
}
