/*
 * Declares a builder that creates the add-files window from a project's file data controller and
 * its folder service.
 */
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesWindowBuilder
    {
        AddFilesWindow GetAddFilesWindow(IFileDataController projectFileDataController, IProjectFolderService projectFolderService);
    }
}
