using System.Windows.Input;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Opens the details dialog of a task of the task history.
    /// </summary>
    public interface IOpenTaskDetailsCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }
}
