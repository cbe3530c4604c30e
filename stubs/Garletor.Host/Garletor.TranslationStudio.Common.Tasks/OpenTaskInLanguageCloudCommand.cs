// Stand-in for the studio's command that opens a cloud project's task in the browser.
using System;
using System.Windows.Input;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
    public class OpenTaskInLanguageCloudCommand : ICommand
    {
        private readonly IProject _project;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly IProcessStarter _processStarter;

        public OpenTaskInLanguageCloudCommand(ILanguageCloudService languageCloudService, IProject project, ILanguageCloudUriHelper uriHelper, IProcessStarter processStarter)
        {
            _project = project;
            _uriHelper = uriHelper;
            _processStarter = processStarter;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _project != null && _project.IsLCProject;

        public void Execute(object parameter) => _processStarter.StartBrowser(_uriHelper.GetProjectUri(_project));
    }
}
