/*
 * Describes one context-menu entry through get-only properties: its label, command, icon and child
 * entries, which ManagerCommandsService turns recursively into menu items. A null or empty Models
 * list yields an item with no submenu.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MideLix.ProjectManagement.UI.Model
{
    public class ContextMenuModel
    {
        public ContextMenuModel(string commandName, ICommand command, DrawingImage image, List<ContextMenuModel> models)
        {
            CommandName = commandName;
            Command = command;
            Image = image;
            Models = models;
        }

        public string CommandName { get; }

        public ICommand Command { get; }

        public DrawingImage Image { get; }

        public List<ContextMenuModel> Models { get; }
    }
}
