using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Decides what files dropped on the manager view open: a project, the package wizard or the welcome files dialog.
    /// </summary>
    public interface IDragDropFileOpeningStrategy
    {
        /// <summary>
        /// The project comes back only when a project file was opened.
        /// </summary>
        void Open(string[] files, out IProject project);
    }
}
