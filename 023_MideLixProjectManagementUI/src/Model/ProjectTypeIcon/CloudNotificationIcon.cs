namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a cloud project with notifications.
    /// </summary>
    public class CloudNotificationIcon : ProjectTypeIconBase
    {
    }
}
