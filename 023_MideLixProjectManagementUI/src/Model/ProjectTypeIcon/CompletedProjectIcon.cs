namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a completed project.
    /// </summary>
    public class CompletedProjectIcon : ProjectTypeIconBase
    {
    }
}
