namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a cloud project kept locally.
    /// </summary>
    public class CloudLocalProjectIcon : ProjectTypeIconBase
    {
    }
}
