namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a project whose publishing failed.
    /// </summary>
    public class ProjectPublishFailedIcon : ProjectTypeIconBase
    {
    }
}
