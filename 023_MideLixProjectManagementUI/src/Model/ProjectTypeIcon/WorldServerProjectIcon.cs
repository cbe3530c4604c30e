namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a server project.
    /// </summary>
    public class WorldServerProjectIcon : ProjectTypeIconBase
    {
    }
}
