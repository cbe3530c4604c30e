/*
 * Declares a task status icon that exposes only its status text.
 */
namespace MideLix.ProjectManagement.UI.Interfaces.Model
{
    public interface ITaskStatusIcon
    {
        string Status { get; }
    }
}
