/*
 * Declares a service that gets a project's file data controller, and then gets the project folder
 * service from that controller.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesCommandService
    {
        IFileDataController GetProjectFileDataController(IProject project);
        IProjectFolderService GetProjectFolderService(IFileDataController projectFileDataController);
    }
}
