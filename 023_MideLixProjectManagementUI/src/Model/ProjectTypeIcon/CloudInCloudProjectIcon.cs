namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a project that lives in the cloud.
    /// </summary>
    public class CloudInCloudProjectIcon : ProjectTypeIconBase
    {
    }
}
