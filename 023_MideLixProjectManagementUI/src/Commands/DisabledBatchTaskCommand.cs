/*
 * Defines a file-menu entry that is never visible and can never run: IsVisible and CanExecute are
 * fixed at false and Execute does nothing. The caller supplies the display name and position. The
 * command info places the entry in the batch-tasks group through the group header factory. It is
 * built on the first read of Info and reused after that.
 */
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class DisabledBatchTaskCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly string _commandName;
        private readonly int _position;

        /// <summary>
        /// Filled only by the null check in Info, on first access.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public DisabledBatchTaskCommand(ICommandsGroupHeaderFactory commandsGroupHeaderFactory, string commandName, int position)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _commandName = commandName;
            _position = position;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    var managerFilesCommandGroup = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewBatchTasksGroupId",
                        "ManagerViewOpenFileGroupId",
                        "ManagerViewCheckInGroupId",
                        null);

                    _info = new ManagerFilesCommandInfo(
                        ActionNames.DisabledBatchTask.ToString(),
                        _commandName,
                        string.Empty,
                        managerFilesCommandGroup,
                        _position);
                }

                return _info;
            }
        }

        public bool IsVisible => false;

        public override bool CanExecute(object parameter)
        {
            return false;
        }

        public override void Execute(object parameter)
        {
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class notification.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
