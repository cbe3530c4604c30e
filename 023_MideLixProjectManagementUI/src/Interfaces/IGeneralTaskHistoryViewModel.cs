using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Groups the project and file task histories into one unit.
    /// </summary>
    public interface IGeneralTaskHistoryViewModel : IDisposable
    {
        IProjectTaskHistoryViewModel ProjectTaskHistoryViewModel { get; }
        IFileTaskHistoryViewModel FileTaskHistoryViewModel { get; }
    }
}
