/*
 * Converts manager commands into menu control models. The two converters differ only in where
 * IsFor and the accessibility name come from.
 */
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI
{
    public static class ManagerCommandExtension
    {
        /// <summary>
        /// IsFor follows the command's own target location, and the tooltip also serves as the
        /// accessibility name.
        /// </summary>
        public static MenuControlCommandModel GetCommandModel(this IManagerCommand command)
        {
            return new MenuControlCommandModel
            {
                Id = command.Info.Id,
                Icon = command.Icon,
                CommandName = command.Info.Name, //localized name
                ToolTip = command.Info.ToolTip,
                Command = command,
                IsFor = command.Info.TargetLocation,
                AccesibilityName = command.Info.ToolTip
            };
        }

        /// <summary>
        /// File commands are always marked IsFor.Files, and they use their name rather than their
        /// tooltip as the accessibility name.
        /// </summary>
        public static MenuControlCommandModel GetFilesCommandModel(this IManagerFileCommand command)
        {
            return new MenuControlCommandModel
            {
                Id = command.Info.Id,
                Icon = command.Icon,
                CommandName = command.Info.Name, //localized name
                ToolTip = command.Info.ToolTip,
                Command = command,
                IsFor = IsFor.Files,
                AccesibilityName = command.Info.Name
            };
        }
    }
}
