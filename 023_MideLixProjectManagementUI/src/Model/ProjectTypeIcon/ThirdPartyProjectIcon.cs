namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The card icon of a third-party project: the icon file the project names.
    /// </summary>
    public class ThirdPartyProjectIcon : IProjectTypeIcon
    {
        public ThirdPartyProjectIcon(string iconPath)
        {
            IconSource = iconPath;
        }

        public string IconSource { get; }

        public override string ToString() => nameof(ThirdPartyProjectIcon);
    }
}
