/*
 * Declares a factory for manager commands with an Init method, a list of manager commands, and two
 * lists of file commands per project, one of them for menus.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IManagerCommandsFactory
    {
        void Init();
        List<IManagerCommand> GetCommands();
        List<MenuControlCommandModelList> GetFilesCommands(IProject project);
        List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project);
    }
}
