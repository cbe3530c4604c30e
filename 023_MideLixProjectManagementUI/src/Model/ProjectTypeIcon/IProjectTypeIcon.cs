namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The icon of a project card, which tells the kind and state of the project.
    /// </summary>
    public interface IProjectTypeIcon
    {
        /// <summary>
        /// The image the card shows: a pack URI of the part's icons, or a file path.
        /// </summary>
        string IconSource { get; }
    }
}
