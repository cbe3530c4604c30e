namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a project being published.
    /// </summary>
    public class ProjectPublishingIcon : ProjectTypeIconBase
    {
    }
}
