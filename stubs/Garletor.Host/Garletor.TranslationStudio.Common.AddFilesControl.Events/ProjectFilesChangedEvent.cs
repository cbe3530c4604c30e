// Stand-in for the studio's event for changed files of the add files control.
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class ProjectFilesChangedEvent
    {
    }
}
