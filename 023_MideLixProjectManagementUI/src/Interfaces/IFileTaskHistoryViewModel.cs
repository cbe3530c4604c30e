namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Task history of the selected file.
    /// </summary>
    public interface IFileTaskHistoryViewModel : ITaskHistoryViewModel
    {
    }
}
