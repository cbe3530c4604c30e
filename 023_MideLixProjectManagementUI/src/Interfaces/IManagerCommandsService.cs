/*
 * Declares the service that holds manager menu commands. Adding a command reports success as a
 * bool, and the command list can be read back. File commands and file menu commands are built per
 * project, and context menu models become WPF menu items. It raises events when the selected files
 * or project change and reports whether a project is supported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IManagerCommandsService
    {
        bool AddCommand(MenuControlCommandModel model);
        List<MenuControlCommandModel> GetCommandsList();
        List<MenuControlCommandModelList> GetFilesCommands(IProject project);
        event EventHandler SelectedFilesChanged;
        event EventHandler SelectedProjectChanged;
        bool IsProjectSupported(IProject project);
        List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project);
        List<MenuItem> GetContextMenuItems(List<MideLix.ProjectManagement.UI.Model.ContextMenuModel> contextMenuModels);
    }
}
