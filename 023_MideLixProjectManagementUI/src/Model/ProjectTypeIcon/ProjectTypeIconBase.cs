namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// A built-in card icon: Resources/ProjectTypeIcons/&lt;class name&gt;.png of this assembly.
    /// </summary>
    public abstract class ProjectTypeIconBase : IProjectTypeIcon
    {
        public virtual string IconSource =>
            "pack://application:,,,/MideLix.ProjectManagement.UI;component/Resources/ProjectTypeIcons/" + GetType().Name + ".png";

        public override string ToString() => GetType().Name;
    }
}
