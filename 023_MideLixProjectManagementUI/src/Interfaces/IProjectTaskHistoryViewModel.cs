namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Task history of the selected project.
    /// </summary>
    public interface IProjectTaskHistoryViewModel : ITaskHistoryViewModel
    {
    }
}
