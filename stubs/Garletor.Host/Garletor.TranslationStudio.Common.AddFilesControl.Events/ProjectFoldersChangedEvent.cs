// Stand-in for the studio's event for a changed folder tree of the add files control.
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class ProjectFoldersChangedEvent
    {
        public FoldersChangedAction Action { get; set; }
    }
}
