namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a published project with notifications.
    /// </summary>
    public class GSNotificationIcon : ProjectTypeIconBase
    {
    }
}
