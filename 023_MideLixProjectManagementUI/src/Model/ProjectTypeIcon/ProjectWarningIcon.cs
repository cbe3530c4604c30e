namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a disabled project.
    /// </summary>
    public class ProjectWarningIcon : ProjectTypeIconBase
    {
    }
}
