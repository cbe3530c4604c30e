namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a secured project.
    /// </summary>
    public class ProjectLockedIcon : ProjectTypeIconBase
    {
    }
}
