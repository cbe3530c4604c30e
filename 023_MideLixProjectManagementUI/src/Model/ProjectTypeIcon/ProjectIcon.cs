namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of an ordinary project.
    /// </summary>
    public class ProjectIcon : ProjectTypeIconBase
    {
    }
}
