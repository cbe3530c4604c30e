namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a published project.
    /// </summary>
    public class ProjectPublishedIcon : ProjectTypeIconBase
    {
    }
}
